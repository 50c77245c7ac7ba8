/*
 * Holds database checksum check details. The path, recovery point name, job id and agent id (in
 * the inherited AgentIds) are set at construction, failed pages are set later, and the database
 * name is derived from the path.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Exchange
{
    [DataContract(Name = "databaseChecksumCheckEventDetails", Namespace = Namespaces.DataContracts)]
    public class DatabaseChecksumCheckEventDetailsInfo : EventDetailsInfo
    {
        public DatabaseChecksumCheckEventDetailsInfo(string databasePath, string recoveryPointName, Guid agentId, Guid jobId)            
        {
            DatabasePath = databasePath;
            RecoveryPointName = recoveryPointName;
            AgentIds = new Core.Contracts.Agents.AgentIdsCollection { agentId };
            JobId = jobId;
        }

        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns it.
        /// </summary>
        [DataMember(Name = "failedPages")]
        public string FailedPages { get; set; }

        [DataMember(Name = "recoveryPointName")]
        public string RecoveryPointName { get; set; }

        [DataMember(Name = "databasePath")]
        public string DatabasePath { get; set; }

        /// <summary>
        /// This is not a data member, so it is recomputed from DatabasePath rather than serialized.
        /// A path ending in Mailbox01.edb gives Mailbox01, and a null path gives null.
        /// </summary>
        public string DatabaseName { get { return Path.GetFileNameWithoutExtension(DatabasePath); } }
    }
}
