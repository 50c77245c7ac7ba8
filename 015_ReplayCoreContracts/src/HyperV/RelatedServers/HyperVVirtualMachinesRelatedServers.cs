/*
 * Groups related-server records for many virtual machines together with a shared list of SMB
 * servers. Both collections start empty. One derived property flattens the SMB volume entries of
 * every VM.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Core.Contracts.HyperV.RelatedServers
{
    [DataContract(Name = "hyperVVirtualMachinesRelatedServers", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVVirtualMachinesRelatedServers
    {
        public HyperVVirtualMachinesRelatedServers()
        {
            VirtualMachineRelatedServersCollection = new HyperVVirtualMachineRelatedServersCollection();
            RelatedSmbServers = new ServerInfoCollection();
        }

        [DataMember(Name = "virtualMachineRelatedServersCollection")]
        public HyperVVirtualMachineRelatedServersCollection VirtualMachineRelatedServersCollection { get; set; }
        [DataMember(Name = "relatedSmbServers")]
        public ServerInfoCollection RelatedSmbServers { get; set; }

        /// <summary>
        /// Deferred SelectMany over each VM's VolumesRelatedSmbServers. One VM with two SMB volume
        /// entries and another with one yields three. It is not serialized.
        /// </summary>
        public IEnumerable<VolumeRelatedServers> VolumesRelatedSmbServers
        {
            get
            {
                return VirtualMachineRelatedServersCollection.SelectMany(x => x.VolumesRelatedSmbServers);
            }

        }
    }
}
