/*
 * Collection data contract for backup repository configurations. Each item is serialized as
 * "backupRepositoryConfigurationItem".
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.BackupStorage
{
    [CollectionDataContract(Name = "backupRepositoryConfigurationCollection", ItemName = "backupRepositoryConfigurationItem", Namespace = ReplayConstants.DataContractNamespace)]
    public class BackupRepositoryConfigurationCollection : Collection<BackupRepositoryConfiguration>
    {
    }
}
