/*
 * Extends the repository summary with the backup manifests in the repository.
 */
using Replay.Core.Contracts.Backup;
using Replay.Core.Contracts.Repositories;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BackupStorage
{
    [DataContract(Name = "backupRepositoryExtendedSummaryInfo", Namespace = ReplayConstants.DataContractNamespace)]
    public class BackupRepositoryExtendedSummaryInfo : RepositoryExtendedSummaryInfo
    {
        public BackupRepositoryExtendedSummaryInfo()
        {
            // The setter is private, so this empty collection is the instance callers fill.
            // Nothing outside the class can replace it.
            BackupManifests = new Collection<BackupManifest>();
        }

        [DataMember(Name = "backupManifests")]
        public Collection<BackupManifest> BackupManifests { get; private set; }
    }
}
