/*
 * Operational status codes stored as ushort values, with gaps at 1, 4, 6 to 9 and 12 to 14. Each
 * member's Display attribute links it to a localized name in EnumLocalization. The key strings
 * come from nameof, so renaming or removing a resource property breaks the build rather than
 * surfacing later as a missing text.
 */
using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.HyperV.Protection.V2012
{
    public enum OperationalStatus : ushort
    {
        [Display(Name = nameof(EnumLocalization.HyperVVirtualMachineOperationalStatus_Undefined), ResourceType = typeof(EnumLocalization))]
        Undefined = 0,
        [Display(Name = nameof(EnumLocalization.HyperVVirtualMachineOperationalStatus_OK), ResourceType = typeof(EnumLocalization))]
        Ok = 2,
        [Display(Name = nameof(EnumLocalization.HyperVVirtualMachineOperationalStatus_Degraded), ResourceType = typeof(EnumLocalization))]
        Degraded = 3,
        [Display(Name = nameof(EnumLocalization.HyperVVirtualMachineOperationalStatus_PredictiveFailure), ResourceType = typeof(EnumLocalization))]
        PredictiveFailure = 5,
        [Display(Name = nameof(EnumLocalization.HyperVVirtualMachineOperationalStatus_Stopped), ResourceType = typeof(EnumLocalization))]
        Stopped = 10,
        [Display(Name = nameof(EnumLocalization.HyperVVirtualMachineOperationalStatus_InService), ResourceType = typeof(EnumLocalization))]
        InService = 11,
        [Display(Name = nameof(EnumLocalization.HyperVVirtualMachineOperationalStatus_Dormant), ResourceType = typeof(EnumLocalization))]
        Dormant = 15
    }
}
