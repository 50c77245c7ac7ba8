/*
 * Serializable exception for WIM wrapper failures. Its four constructors only pass a message, an
 * inner exception or serialization data to the base exception, and it adds no state of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Win32Api
{
    [Serializable]
    public class WimWrapperException : ReplayException
    {
        public WimWrapperException()
        {
        }

        public WimWrapperException(string message, Exception baseException)
            : base(message, baseException)
        {
        }

        public WimWrapperException(string message)
            : base(message)
        {
        }

        protected WimWrapperException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
    }
}
