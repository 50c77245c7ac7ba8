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
    public class OperationAlreadyRunningException : ReplayException
    {
        public OperationAlreadyRunningException()
        {
        }

        public OperationAlreadyRunningException(string message) : base(message)
        {
        }

        public OperationAlreadyRunningException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected OperationAlreadyRunningException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
