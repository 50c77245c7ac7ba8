using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup
{
    /// <summary>
    /// Represents collection of the backups.
    /// </summary>
    [CollectionDataContract(Name = "recoveryPointBackupInfoCollection", ItemName = "recoveryPointBackupInfoItem", Namespace = ReplayConstants.DataContractNamespace)]
    public class RecoveryPointBackupInfoCollection : Collection<RecoveryPointBackupInfo>
    {
    }
}
