/*
 * Thrown when a concrete type has no public constructor to build instances from.
 */
using System;

namespace RALTABEX.Core.IoC.Exceptions
{
    public class PublicConstructorNotFoundException : Exception
    {
        public PublicConstructorNotFoundException(string message) : base(message)
        {
        }
    }
}
