/*
 * Thrown when a registration's concrete type is not assignable to its requested type.
 */
using System;

namespace RALTABEX.Core.IoC.Exceptions
{
    public class InstanceNotImplementingInterfaceException : Exception
    {
        public InstanceNotImplementingInterfaceException(string message) : base(message)
        {
        }
    }
}
