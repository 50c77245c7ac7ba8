/*
 * Child job request describing one Exchange database checksum check: server version, display name,
 * path, numeric limits, mailstore id, mount and volume image, and a property for a processing
 * error.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Common.Contracts.Metadata.Exchange;

namespace Replay.Core.Contracts.Exchange.ChecksumChecks
{
    /// <summary>
    /// None of these properties is marked DataMember and the contract names no namespace, so a
    /// DataContractSerializer writes none of this class's values.
    /// </summary>
    [DataContract(Name = "databaseChecksumCheckJobRequest")]
    public class DatabaseChecksumCheckJobRequest : ChildBackgroundJobRequest
    {
        public ExchangeServerVersion ExchangeServerVersion { get; set; }

        public string ExchangeDatabaseDisplayName { get; set; }

        public string ExchangeDatabasePath { get; set; }

        public uint MaxParallelChecks { get; set; }

        public uint MaxEdbExtentSize { get; set; }

        public uint MaxParallelReads { get; set; }

        public uint MaxBuffersCount { get; set; }

        public uint MaxChecksumMismatches { get; set; }

        public Guid MailstoreId { get; set; }

        public Exception ProcessingError { get; set; }

        public IVolumeImageReadOnlyMount Mount { get; set; }

        public IVolumeImage VolumeImage { get; set; }
    }
}
