/*
 * Defines two TransferFailedException types for core-side volume transfers.
 * CoreVolumeTransferFailedException builds its message by formatting a localized template with the
 * volume name, plus the caller's message in the second form, using the localization culture.
 * CoreVolumeTransferNetworkErrorException takes a plain message, or falls back to a localized
 * network-error text when given only an inner exception.
 */
using System;
using System.Runtime.Serialization;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Core.Contracts.Resources;
using Replay.Localization.Base.Contracts;

#pragma warning disable 1591
namespace Replay.Core.Contracts.Transfer
{
    [Serializable]
    public class CoreVolumeTransferFailedException : TransferFailedException
    {
        /// <summary>
        /// Formats TransferFailedForVolume0 with the volume name as its only argument and keeps
        /// innerException as the cause.
        /// </summary>
        public CoreVolumeTransferFailedException(VolumeName volumeName, Exception innerException)
            : base(SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.TransferFailedForVolume0, volumeName), innerException)
        {
        }

        /// <summary>
        /// Uses the two-argument template, with the volume name first and the message second. No
        /// inner exception is passed along.
        /// </summary>
        public CoreVolumeTransferFailedException(VolumeName volumeName, string message)
            : base(SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.TransferFailedForVolume01, volumeName, message))
        {
        }

        // for serialization support
        [Obsolete("This ctor is for serialiation only", true)]
        protected CoreVolumeTransferFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    public class CoreVolumeTransferNetworkErrorException : TransferFailedException
    {
        /// <summary>
        /// Chains to the two-argument constructor below, using the localized
        /// NetworkErrorDuringTransferOfDataFromVolume text as the message.
        /// </summary>
        public CoreVolumeTransferNetworkErrorException(Exception innerException)
            : this(CoreContractsLocalization.NetworkErrorDuringTransferOfDataFromVolume, innerException)
        {
        }

        /// <summary>
        /// Passes null explicitly as the inner exception, so only the message describes the
        /// failure.
        /// </summary>
        public CoreVolumeTransferNetworkErrorException(string message)
            : base(message, null)
        {

        }

        public CoreVolumeTransferNetworkErrorException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

        // for serialization support
        [Obsolete("This ctor is for serialiation only", true)]
        protected CoreVolumeTransferNetworkErrorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
#pragma warning restore 1591
