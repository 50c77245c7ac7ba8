/*
 * Defines a sealed TransferFailedException for core-side transfer failures. The constructor taking
 * only an inner exception supplies the localized VolumesTransferFailed text as its message. The
 * obsolete protected constructor is marked as an error, so calling it in source fails to compile,
 * yet runtime deserialization can still reach it.
 */
using System;
using System.Runtime.Serialization;
using Replay.Agent.Contracts.Transfer;
using Replay.Core.Contracts.Resources;

#pragma warning disable 1591
namespace Replay.Core.Contracts.Transfer
{
    [Serializable]
    public sealed class CoreTransferFailedException : TransferFailedException
    {
        public CoreTransferFailedException(Exception innerException) : base(CoreContractsLocalization.VolumesTransferFailed, innerException)
        {
        }

        public CoreTransferFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public CoreTransferFailedException(string message) : base(message)
        {
        }

        // for serialization support
        [Obsolete("This ctor is for serialiation only", true)]
        protected CoreTransferFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

    }
}
#pragma warning restore 1591
