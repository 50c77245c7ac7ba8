/*
 * Summary of one virtual machine: network identity, power, connection and tools state, size, uuid,
 * location, and any server error reported for it. EsxServerSummary.AllAvailableVirtualMachines
 * keeps a machine only when IsConnected and IsPoweredOn are both true, so these two flags decide
 * whether it counts as available. EsxObjectBaseSummary lists this type as known, so it can be
 * serialized where the base type is declared.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.CollectionDataContracts;

    [DataContract(Name = "virtualMachineSummary ", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxVirtualMachineSummary : EsxObjectBaseSummary
    {
        [DataMember(Name = "ip")]
        public string Ip
        {
            get;
            set;
        }

        [DataMember(Name = "hostName")]
        public string HostName
        {
            get;
            set;
        }

        [DataMember(Name = "isPoweredOn")]
        public bool IsPoweredOn
        {
            get;
            set;
        }

        [DataMember(Name = "isConnected")]
        public bool IsConnected
        {
            get;
            set;
        }

        [DataMember(Name = "location")]
        public EsxVirtualMachineLocation Location
        {
            get;
            set;
        }

        [DataMember(Name = "size")]
        public ulong Size
        {
            get;
            set;
        }

        [DataMember(Name = "isVMToolsOk")]
        public bool IsVMToolsOk
        {
            get;
            set;
        }

        [DataMember(Name = "isConsolidationNeeded")]
        public bool IsConsolidationNeeded
        {
            get;
            set;
        }

        [DataMember(Name = "isPaused")]
        public bool IsPaused
        {
            get;
            set;
        }

        [DataMember(Name = "uuid")]
        public string Uuid
        {
            get;
            set;
        }

        /// <summary>
        /// Kept separately from Ip, and nothing here makes Ip one of its entries. No constructor
        /// creates it, so it can be null.
        /// </summary>
        [DataMember(Name = "allIpAddresses")]
        public StringCollection AllIpAddresses
        {
            get;
            set;
        }

        [DataMember(Name = "error")]
        public WCFClientBase.ServerError Error
        {
            get;
            set;
        }
    }
}
