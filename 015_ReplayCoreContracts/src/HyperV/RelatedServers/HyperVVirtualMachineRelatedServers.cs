/*
 * Describes the servers related to one virtual machine, both per volume and as SMB servers. The
 * constructor starts both collections empty. VolumesRelatedSmbServers is a derived view that is
 * not serialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Core.Contracts.HyperV.RelatedServers
{
    [DataContract(Name = "hyperVVirtualMachineRelatedServers", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class HyperVVirtualMachineRelatedServers
    {
        public HyperVVirtualMachineRelatedServers()
        {
            VolumesRelatedServers = new VolumeRelatedServersCollection();
            RelatedSmbServers = new ServerInfoCollection();
        }

        [DataMember(Name = "virtualMachineAgentId")]
        public Guid VirtualMachineAgentId { get; set; }
        [DataMember(Name = "volumesRelatedServers")]
        public VolumeRelatedServersCollection VolumesRelatedServers { get; set; }
        [DataMember(Name = "relatedSmbServers")]
        public ServerInfoCollection RelatedSmbServers { get; set; }

        /// <summary>
        /// Deferred filter over the current VolumesRelatedServers, re-run on each enumeration. For
        /// volumes typed [SmbServer, other, SmbServer] it yields the two SMB entries; a null
        /// collection makes Where throw ArgumentNullException.
        /// </summary>
        public IEnumerable<VolumeRelatedServers> VolumesRelatedSmbServers
        {
            get { return VolumesRelatedServers.Where(x => x.RelationType == ServerRelationType.SmbServer); }
        }
    }
}
