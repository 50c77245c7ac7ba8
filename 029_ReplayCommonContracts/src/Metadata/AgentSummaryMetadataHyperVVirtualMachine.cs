/*
 * Extends a Hyper-V virtual machine's summary metadata with two string collections of disk paths,
 * one for VHD sets and one for VHDs.
 */
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(Name = "agentSummaryMetadataHyperVVirtualMachine", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentSummaryMetadataHyperVVirtualMachine : AgentSummaryMetadata
    {
        [DataMember(Name = "vhdSetsPaths")]
        public StringCollection VhdSetsPaths { get; set; }

        /// <summary>
        /// Neither member sets Order, so the serializer sorts them by ordinal name. "VhdsPaths"
        /// therefore comes before "vhdSetsPaths", because upper case sorts first.
        /// </summary>
        [DataMember(Name = "VhdsPaths")]
        public StringCollection VhdsPaths { get; set; }
    }
}
