using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup
{
    /// <summary>
    /// Represents collection of the backup manifests.
    /// </summary>
    [CollectionDataContract(Name = "backupManifests", ItemName = "backupManifest", Namespace = ReplayConstants.DataContractNamespace)]
    public class BackupManifestCollection : Collection<BackupManifest>
    {
    }
}
