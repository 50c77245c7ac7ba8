/*
 * Exception for a volume the kernel does not support. It offers message, inner-exception and
 * parameterless constructors, plus the protected one that binary serialization uses to rebuild it.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer
{
    using Replay.Common.Contracts;

    [Serializable]
    public class VolumeIsUnsupportedByKernelException : ReplayException
    {
        public VolumeIsUnsupportedByKernelException(string message)
            : base(message)
        {
        }

        public VolumeIsUnsupportedByKernelException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public VolumeIsUnsupportedByKernelException()
        {
        }

        protected VolumeIsUnsupportedByKernelException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
