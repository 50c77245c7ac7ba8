/*
 * Summary of one datastore. The only thing it adds to the base name and id is an IsAccessible
 * flag, which is a plain stored value.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using Replay.Common.Contracts;
    using System.Runtime.Serialization;

    [DataContract(Name = "datastore", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxDatastoreSummary : EsxObjectBaseSummary
    {
        [DataMember(Name = "isAccessible")]
        public bool IsAccessible { get; set; }
    }
}
