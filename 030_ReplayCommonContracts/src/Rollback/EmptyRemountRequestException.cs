/*
 * Exception type with the standard constructors, each forwarding to ReplayException and adding no
 * state; the protected one lets the runtime serializer rebuild the exception from
 * SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
    [Serializable]
    public class EmptyRemountRequestException : ReplayException
    {
        public EmptyRemountRequestException()
        {
        }

        public EmptyRemountRequestException(string message) : base(message)
        {
        }

        public EmptyRemountRequestException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected EmptyRemountRequestException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
