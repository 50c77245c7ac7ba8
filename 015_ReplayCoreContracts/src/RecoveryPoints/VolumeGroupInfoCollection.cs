/*
 * A serializable list of volume groups, sent as a collection named volumeGroupSummaryCollection.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "volumeGroupSummaryCollection", Namespace = ReplayDataContractNamespace.Value)]
    public class VolumeGroupInfoCollection : Collection<VolumeGroupInfo>
    {
    }
}
