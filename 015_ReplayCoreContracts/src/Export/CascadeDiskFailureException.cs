/*
 * A sealed export exception whose only public constructor builds a localized message from a disk's
 * name.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Storage;
using Replay.Core.Contracts.Resources;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Export
{
    [Serializable]
    public sealed class CascadeDiskFailureException : ReplayException
    {
        /// <summary>
        /// The message is built before the base constructor runs, so a null diskMetadata throws
        /// NullReferenceException here instead of yielding this exception.
        /// </summary>
        public CascadeDiskFailureException(IDiskMetadata diskMetadata) : base(BuildErrorMessage(diskMetadata))
        {
        }

        /// <summary>
        /// Marking this Obsolete with error set to true makes any compiled call fail, while the
        /// serialization runtime can still reach it through reflection.
        /// </summary>
        [Obsolete("This ctor is for serialiation only", true)]
        protected CascadeDiskFailureException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        private static string BuildErrorMessage(IDiskMetadata diskMetadata)
        {
            // Places diskMetadata.Name into the localized DiskExportFailedByCascade template using
            // the CoreContractsLocalization culture.
            return SafeFormatter.Format(CoreContractsLocalization.Culture, CoreContractsLocalization.DiskExportFailedByCascade, diskMetadata.Name);
        }
    }
}
