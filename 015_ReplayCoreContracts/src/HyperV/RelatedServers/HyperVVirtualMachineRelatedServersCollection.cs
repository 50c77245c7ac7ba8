/*
 * A data-contract collection of per-VM related-server records. Each XML item is named
 * hyperVVirtualMachineRelatedServers. It can start empty or be filled from a sequence.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.HyperV.RelatedServers
{
    [CollectionDataContract(Name = "hyperVVirtualMachineRelatedServersCollection", ItemName = "hyperVVirtualMachineRelatedServers",
                          Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVVirtualMachineRelatedServersCollection : Collection<HyperVVirtualMachineRelatedServers>
    {
        public HyperVVirtualMachineRelatedServersCollection()
        {
        }

        /// <summary>
        /// Copies the items from the sequence through the AddRange extension, so the new collection
        /// does not wrap the source.
        /// </summary>
        public HyperVVirtualMachineRelatedServersCollection(IEnumerable<HyperVVirtualMachineRelatedServers> virtualMachinesRelatedServers)
        {
            this.AddRange(virtualMachinesRelatedServers);
        }
    }
}
