/*
 * A plain list of status event summaries; with no ItemName, each element takes the item type's
 * contract name.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "statusEventSummaryCollection",
        Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class StatusEventSummaryCollection : Collection<StatusEventSummary>
    {
    }
}
