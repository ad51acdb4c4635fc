/*
 * Thrown when a requested type, or a constructor parameter type, has no registration.
 */
using System;

namespace RALTABEX.Core.IoC.Exceptions
{
    public class TypeNotRegisteredException : Exception
    {
        public TypeNotRegisteredException(string message) : base(message)
        {
        }
    }
}
