/*
 * Describes a child background job that protects one shared virtual disk. It carries which disk
 * (by path and by id), the volumes on it, the protection configuration to apply, the server
 * involved, and whether related SMB servers are protected as well.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.HyperV
{
    [DataContract(Name = "protectSharedVhdxJobRequest", Namespace = Namespaces.DataContract)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class ProtectSharedVhdxJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Protection settings to apply to the disk. This contract only carries them and does not
        /// validate them.
        /// </summary>
        [DataMember(Name = "agentProtectionConfiguration")]
        public AgentProtectionConfiguration AgentProtectionConfiguration { get; set; }

        [DataMember(Name = "volumesOnSharedDisk")]
        public IEnumerable<VolumeName> VolumesOnSharedDisk { get; set; }

        [DataMember(Name = "virtualDiskPath")]
        public string VirtualDiskPath { get; set; }

        /// <summary>
        /// Gets or sets unique identifier of the protected virtual disk.
        /// </summary>
        [DataMember(Name = "virtualDiskId")]
        public Guid VirtualDiskId { get; set; }

        [DataMember(Name = "serverId")]
        public Guid ServerId { get; set; }

        [DataMember(Name = "protectRelatedSmbServers")]
        public bool ProtectRelatedSmbServers { get; set; }
    }
}
