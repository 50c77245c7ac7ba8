/*
 * Serializable configuration of a backup repository: its name, its storage locations and a frozen
 * flag.
 */
using Replay.Common.Contracts.Repositories;
using Replay.Core.Contracts.Backup.Locations;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BackupStorage
{
    [Serializable]
    [DataContract(Name = "backupRepositoryConfiguration", Namespace = ReplayConstants.DataContractNamespace)]
    public class BackupRepositoryConfiguration
    {
        public BackupRepositoryConfiguration()
        {
            // Locations starts as an empty collection, so callers can add to it directly.
            Locations = new BackupLocationCollection();
        }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "locations")]
        public BackupLocationCollection Locations { get; set; }

        /// <summary>
        /// The wire name keeps the capital "IsFrozen", unlike the other members.
        /// </summary>
        [DataMember(Name = "IsFrozen")]
        public bool IsFrozen { get; set; }        
    }
}
