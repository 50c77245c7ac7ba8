/*
 * Defines the header stored for an Oracle RMAN backup, holding the instance SID, display name,
 * agent metadata, RMAN backup info and replay info. It is marked for database serialization with a
 * primary and a secondary group. It is also marked for metadata storage by the file version
 * specification.
 */
namespace Replay.Core.Contracts.Oracle.Rman
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Oracle.Rman;
    using Replay.Core.Contracts.Repositories;
    using Replay.Core.Contracts.RecoveryPoints;

    [DataContract(Name = "oracleRmanBackupHeader", Namespace = "http://ralridor.com/management/api/2010/05")]
    [DatabaseClient.Contracts.Attributes.DatabaseSerializableAttribute(DatabaseGroup = "O3EMetadataCache", SecondaryDatabaseGroup = "R3PhantomMetadataCache")]
    [StoreMetadataInFileVersionSpecification]
    public class OracleRmanBackupHeader
    {
        public OracleRmanBackupHeader()
        {
            // A header built in code has a non-null ReplayInfo. Deserialized instances get this
            // value from the payload, since the constructor is not run.
            this.ReplayInfo = new ReplayInfo();
        }

        /// <summary>
        /// Order values 1 to 5 fix the element sequence in serialized output. New members should
        /// take higher orders so existing data keeps its layout.
        /// </summary>
        [DataMember(Name = "instanceSid", Order = 1)]
        public string InstanceSid { get; set; }

        [DataMember(Name = "displayName", Order = 2)]
        public string DisplayName { get; set; }

        [DataMember(Name = "agentMetadata", Order = 3)]
        [DatabaseClient.Contracts.Attributes.SerializeToBlobAttribute]
        public AgentMetadata AgentMetadata { get; set; }

        [DataMember(Name = "rmanBackupInfo", Order = 4)]
        public RmanBackupInfo RmanBackupInfo { get; set; }

        [DataMember(Name = "replayInfo", Order = 5)]
        public ReplayInfo ReplayInfo { get; set; }
    }
}
