/*
 * Child job request describing one Exchange database mountability check: database, logs and system
 * paths with their volumes, server version and display name.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;
using Replay.Common.Contracts.Metadata.Exchange;
using Replay.Common.Contracts.Metadata.Storage;


namespace Replay.Core.Contracts.Exchange.MountabilityChecks
{
    [DataContract(Name = "databaseMountabilityCheckJobRequest")]
    public class DatabaseMountabilityCheckJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Not a DataMember, so a DataContractSerializer does not carry it. The same holds for
        /// ProcessingError.
        /// </summary>
        public Guid MailstoreId { get; set; }
        
        [DataMember(Name = "databasePath")]
        public string DatabasePath { get; set; }

        [DataMember(Name = "logsPath")]
        public string LogsPath { get; set; }

        [DataMember(Name = "systemPath")]
        public string SystemPath { get; set; }

        [DataMember(Name = "exchangeServerVersion")]
        public ExchangeServerVersion ExchangeServerVersion { get; set; }

        [DataMember(Name = "databaseDisplayName")]
        public string DatabaseDisplayName { get; set; }

        public Exception ProcessingError { get; set; }

        /// <summary>
        /// Each path has a matching volume property. The contract names no namespace, so these
        /// elements use the serializer's default namespace.
        /// </summary>
        [DataMember(Name = "databaseVolume")]
        public VolumeName DatabaseVolume { get; set; }

        [DataMember(Name = "logsVolume")]
        public VolumeName LogsVolume { get; set; }

        [DataMember(Name = "systemVolume")]
        public VolumeName SystemVolume { get; set; }
    }
}
