using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
    /// <summary>
    /// List of manifests
    /// Collection contract so the list serializes as a plain sequence of entries.
    /// </summary>
    [CollectionDataContract]
    public class VolumeSelfBackupInfoCollection : Collection<VolumeSelfBackupInfo>
    {
    }
}
