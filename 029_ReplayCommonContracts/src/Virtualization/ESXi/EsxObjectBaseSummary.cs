/*
 * Base summary holding a name and an id for ESXi objects. KnownType names EsxVirtualMachineSummary
 * and EsxHostSystemSummary, so the serializer accepts those two subtypes wherever this base type
 * is declared.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using Replay.Common.Contracts;
    using System.Runtime.Serialization;

    [DataContract(Name = "objectBaseSummary", Namespace = "http://ralridor.com/management/api/2010/05")]
    [KnownType(typeof(EsxVirtualMachineSummary))]
    [KnownType(typeof(EsxHostSystemSummary))]
    public class EsxObjectBaseSummary
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "id")]
        public string Id { get; set; }
    }
}
