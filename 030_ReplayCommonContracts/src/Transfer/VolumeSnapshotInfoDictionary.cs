namespace Replay.Common.Contracts.Transfer
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Agents;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.PowerShellExecution;

    /// <summary>
    /// Data transfer class used to describe snapshot URIs the reader can use to obtain block information. Each URI corresponds to a volume included
    /// in the snapshot.
    /// </summary>
    [CollectionDataContract(Name = "volumeSnapshots", KeyName = "volume", ValueName = "snapshotInfo", ItemName = "volumeSnapshot", Namespace = ContractNamespace.V_2010_05)]
    public class VolumeSnapshotInfoDictionary : Dictionary<VolumeName, VolumeSnapshotInfo>
    {
    }
}
