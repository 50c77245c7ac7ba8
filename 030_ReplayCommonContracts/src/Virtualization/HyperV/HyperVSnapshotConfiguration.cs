/*
 * A serializable data-contract enum choosing how VSS snapshots are handled: try, disable or
 * require. Each member carries a camelCase wire name through EnumMember and a display-name
 * resource key resolved against VirtualizationLocalization.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
    [Serializable]
    [DataContract(Namespace = "http://ralridor.example/management/api/2010/05", Name = "hyperVSnapshotConfiguration")]
    public enum HyperVSnapshotConfiguration
    {
        /// <summary>
        /// This member is zero, so an unset field of this enum type means the try mode.
        /// </summary>
        [EnumMember(Value = "tryCreateVssSnapshot")]
        [Display(Name = "HyperVSnapshotConfiguration_TryCreateVssSnapshot", ResourceType = typeof(VirtualizationLocalization))]
        TryCreateVssSnapshot = 0,

        [EnumMember(Value = "disableVssSnapshot")]
        [Display(Name = "HyperVSnapshotConfiguration_DisableVssSnapshot", ResourceType = typeof(VirtualizationLocalization))]
        DisableVssSnapshot = 1,

        [EnumMember(Value = "requireVssSnapshot")]
        [Display(Name = "HyperVSnapshotConfiguration_RequireVssSnapshot", ResourceType = typeof(VirtualizationLocalization))]
        RequireVssSnapshot = 2
    }
}
