/*
 * Inventory view choice between hosts and virtual machines, each with a display-name resource key
 * resolved against EnumLocalization. Hosts is zero, and so it is the default.
 */
using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Virtualization.VSphereApi
{
    public enum InventoryViewKind
    {
        [Display(Name = "InventoryViewKind_Host", ResourceType = typeof(EnumLocalization))]
        Hosts = 0,

        [Display(Name = "InventoryViewKind_VirtualMachines", ResourceType = typeof(EnumLocalization))]
        VirtualMachines = 1
    }
}
