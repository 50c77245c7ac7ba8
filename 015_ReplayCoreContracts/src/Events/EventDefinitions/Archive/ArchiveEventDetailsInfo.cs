/*
 * Carries the details attached to core backup and restore events: the archive type's display name,
 * the agent's display name, the archive's physical path and an import failure reason. Each is
 * serialized under its own camel-case member name in the management API contract namespace.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Backup.Locations;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Events.EventDefinitions.Archive
{
    [DataContract(Name = "archiveEventDetails", Namespace = NamespaceConstant.ManagementApiCurrent)]
    public class ArchiveEventDetailsInfo : EventDetailsInfo
    {
        public ArchiveEventDetailsInfo()
            : base()
        {
        }

        public ArchiveEventDetailsInfo( string agentDisplayName )
            : base()
        {
            AgentDisplayName = agentDisplayName;
        }                

        /// <summary>
        /// Copies only the location's Path and leaves the other properties null until they are set;
        /// a null location throws NullReferenceException.
        /// </summary>
        public ArchiveEventDetailsInfo(BackupLocation archivePhysicalLocation)
        {
            ArchivePhysicalLocation = archivePhysicalLocation.Path;
        }

        [DataMember(Name = "archiveTypeFriendlyName")]
        public string ArchiveTypeFriendlyName { get; set; }

        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }

        [DataMember(Name = "archivePhysicalLocation")]
        public string ArchivePhysicalLocation { get; set; }

        [DataMember( Name = "importFailureReason" )]
        public string ImportFailureReason { get; set; }
    }
}
