/*
 * Kind of virtualization or cloud platform a machine runs on, with None as zero and most members
 * carrying an EnumLocalization display key.
 */
using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.WmiApi.Environment
{
    public enum VirtualMachineType
    {
        [Display(Name = "VirtualMachineType_None", ResourceType = typeof(EnumLocalization))]
        None = 0,

        [Display(Name = "VirtualMachineType_VMWare", ResourceType = typeof(EnumLocalization))]
        VMWare = 1,

        [Display(Name = "VirtualMachineType_HyperV", ResourceType = typeof(EnumLocalization))]
        HyperV = 2,

        [Display(Name = "VirtualMachineType_VirtualBox", ResourceType = typeof(EnumLocalization))]
        VirtualBox = 3,

        [Display(Name = "VirtualMachineType_XenServer", ResourceType = typeof(EnumLocalization))]
        XenServer = 4,

        [Display(Name = "VirtualMachineType_Azure", ResourceType = typeof(EnumLocalization))]
        Azure = 5,

        [Display(Name = "VirtualMachineType_EC2", ResourceType = typeof(EnumLocalization))]
        EC2 = 6,

        [Display(Name = "VirtualMachineType_ESX", ResourceType = typeof(EnumLocalization))]
        ESX = 7,

        /// <summary>
        /// QemuKvm has no Display attribute, so code that reads display names through that
        /// attribute finds none for it.
        /// </summary>
        QemuKvm = 8,

        /// <summary>
        /// Unknown is 65535, far above the other values, so new platforms numbered after 8 do not
        /// collide with it; it also has no Display attribute.
        /// </summary>
        Unknown = System.UInt16.MaxValue
    }
}
