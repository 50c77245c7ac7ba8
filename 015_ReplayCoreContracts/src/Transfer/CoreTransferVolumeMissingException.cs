/*
 * Transfer failure raised when a volume is missing, with a localized message formatted from the
 * volume name.
 */
namespace Replay.Core.Contracts.Transfer
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Agent.Contracts.Transfer;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Core.Contracts.Resources;
    using Replay.Localization.Base.Contracts;

    [Serializable]
    public class CoreTransferVolumeMissingException : TransferFailedException
    {
        /// <summary>
        /// Formats the message with SafeFormatter and CoreContractsLocalization.Culture, and keeps
        /// innerException as the cause.
        /// </summary>
        public CoreTransferVolumeMissingException(VolumeName volumeName, Exception innerException)
            : base(SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.TransferFailedForVolume0, volumeName), innerException)
        {
        }

        /// <summary>
        /// Embeds message in the formatted text instead of chaining an inner exception.
        /// </summary>
        public CoreTransferVolumeMissingException(VolumeName volumeName, string message)
            : base(SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.TransferFailedForVolume01, volumeName, message))
        {
        }

        /// <summary>
        /// The obsolete error flag blocks direct calls in source, while runtime deserialization
        /// still reaches this constructor by reflection.
        /// </summary>
        [Obsolete("This ctor is for serialiation only", true)]
        protected CoreTransferVolumeMissingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
