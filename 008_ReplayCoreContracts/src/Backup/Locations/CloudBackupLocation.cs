/*
 * Backup location in a cloud container, identified by container name and account id on top of the
 * base path.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Tapes;

namespace Replay.Core.Contracts.Backup.Locations
{
    [Serializable]
    [DataContract(Name = "cloudBackupLocation", Namespace = GlobalConstants.Namespace)]
    public class CloudBackupLocation : BackupLocation
    {
        [DataMember(Name = "containerName")]
        public string ContainerName { get; set; }

        [DataMember(Name = "accountId")]
        public Guid AccountId { get; set; }

        /// <summary>
        /// After the base check of type and path, this also requires the same container name
        /// (ordinal comparison) and the same account id.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (base.Equals(obj))
            {
                CloudBackupLocation cloudLocation = (CloudBackupLocation)obj;
                return ContainerName == cloudLocation.ContainerName && AccountId == cloudLocation.AccountId;
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Folds the base hash, the container name hash (0 when null) and the account id hash
            // together, multiplying by 397 and XORing at each step.
            return (base.GetHashCode() * 397 ^ (ContainerName != null ? ContainerName.GetHashCode() : 0)) * 397 ^ AccountId.GetHashCode();
        }
    }
}
