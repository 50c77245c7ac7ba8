/*
 * Describes one ESXi or vCenter server as a data contract: its address, port, identities,
 * datacenter tree, processors and storage profiles. Computed properties flatten the datacenter
 * tree into lists of virtual machines and test for vCenter management. These computed properties
 * and the two Pbm flags carry no DataMember attribute, so they are never serialized, and the flags
 * have to be set again after a round trip.
 */
namespace Replay.Common.Contracts.Virtualization.ESXi
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.CollectionAlgorithms;
    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Metadata.System;

    [DataContract(Name = "esxServerSummary", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class EsxServerSummary
    {
        /// <summary>
        /// Datacenters and StorageProfiles start empty. Processors is left null.
        /// </summary>
        public EsxServerSummary()
        {
            Datacenters = new EsxDatacenterSummaryCollection();
            StorageProfiles = new PbmStorageProfileCollection();
        }

        /// <summary>
        /// The wire name 'name' maps to Server and 'id' maps to ServerId, so the serialized names
        /// differ from the property names.
        /// </summary>
        [DataMember(Name = "name")]
        public string Server { get; set; }

        [DataMember(Name = "id")]
        public System.Guid ServerId { get; set; }

        [DataMember(Name = "realId")]
        public System.Guid RealServerId { get; set; }

        [DataMember(Name = "port")]
        public int Port { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "isVcenter")]
        public bool IsVcenter { get; set; }

        [DataMember(Name = "managementServerAddress")]
        public string ManagementServerAddress { get; set; }

        [DataMember(Name = "datacenters")]
        public EsxDatacenterSummaryCollection Datacenters { get; set; }

        [DataMember(Name = "processors")]
        public ProcessorCollection Processors { get; set; }

        [DataMember(Name = "storageProfiles")]
        public PbmStorageProfileCollection StorageProfiles { get; set; }

        /// <summary>
        /// Walks every datacenter, compute resource, resource pool and virtual app, and keeps only
        /// machines that are both connected and powered on. Host systems are not visited. A new
        /// collection is built on each get. Example: for a pool holding A (connected, on) and B
        /// (connected, off), only A is added. Every nested collection must be non-null, or the
        /// foreach throws NullReferenceException.
        /// </summary>
        public EsxVirtualMachineSummaryCollection AllAvailableVirtualMachines
        {
            get
            {
                var result = new EsxVirtualMachineSummaryCollection();
                foreach (var datacenter in Datacenters)
                {
                    foreach (var computeResource in datacenter.ComputeResources)
                    {
                        foreach (var resourcePool in computeResource.ResourcePools)
                        {
                            result.AddRange(resourcePool.VirtualMachines.Where(x => x.IsConnected && x.IsPoweredOn));
                        }

                        foreach (var virtualApp in computeResource.VirtualApps)
                        {
                            result.AddRange(virtualApp.VirtualMachines.Where(x => x.IsConnected && x.IsPoweredOn));
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Same walk as AllAvailableVirtualMachines but with no filter, so B from that example is
        /// included here.
        /// </summary>
        public EsxVirtualMachineSummaryCollection AllVirtualMachines
        {
            get
            {
                var result = new EsxVirtualMachineSummaryCollection();
                foreach (var datacenter in Datacenters)
                {
                    foreach (var computeResource in datacenter.ComputeResources)
                    {
                        foreach (var resourcePool in computeResource.ResourcePools)
                        {
                            result.AddRange(resourcePool.VirtualMachines);
                        }

                        foreach (var virtualApp in computeResource.VirtualApps)
                        {
                            result.AddRange(virtualApp.VirtualMachines);
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// True only for a plain host that reports a management server, meaning IsVcenter is false
        /// and ManagementServerAddress is non-empty. A vCenter that has an address gives false.
        /// </summary>
        public bool IsManagedByVcenter
        {
            get
            {
                return !IsVcenter && !string.IsNullOrEmpty(ManagementServerAddress);
            }
        }

        public bool IsPbmSupported { get; set; }

        public bool IsPbmConnected { get; set; }

        /// <summary>
        /// XORs the hashes of Port and IsVcenter with those of Server, DisplayName and
        /// ManagementServerAddress, each only when non-empty. ServerId, RealServerId and the
        /// collections are left out. Example: Port 443, IsVcenter true and all strings empty give
        /// 443 ^ 1 = 442. String hashes can differ between processes, so the value only means
        /// something within one process.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = Port.GetHashCode();
            hash ^= IsVcenter.GetHashCode();
            if (!string.IsNullOrEmpty(Server))
            {
                hash ^= Server.GetHashCode();
            }

            if (!string.IsNullOrEmpty(DisplayName))
            {
                hash ^= DisplayName.GetHashCode();
            }

            if (!string.IsNullOrEmpty(ManagementServerAddress))
            {
                hash ^= ManagementServerAddress.GetHashCode();
            }

            return hash;
        }
    }
}
