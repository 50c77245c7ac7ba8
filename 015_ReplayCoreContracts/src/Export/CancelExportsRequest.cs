/*
 * A data-contract request that names export queue entries by string id. The collection stays null
 * until it is assigned.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Export
{
    [DataContract(Name = "cancelExportsRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class CancelExportsRequest
    {
        [DataMember(Name = "exportsToCancel")]
        public ExportQueueEntryInfoIdCollection ExportsToCancel { get; set; }
    }
}
