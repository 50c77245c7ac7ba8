/*
 * A serializable list of recovery point descriptions, sent as a collection named recoveryPoints.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "recoveryPoints", Namespace = ReplayDataContractNamespace.Value)]
    public class RecoveryPointInfoCollection : Collection<RecoveryPointInfo>
    {
    }
}
