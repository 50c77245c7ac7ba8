namespace Replay.Core.Contracts.Export.VirtualStandbyTarget
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Replay.Common.Contracts.Virtualization;
    using Replay.Core.Contracts.Appliance;

    /// <summary>
    /// Defines methods specific to a Virtual Standby Target.
    /// </summary>
    public interface IVirtualStandbyTarget
    {
        /// <summary>
        /// Retrieves statuses for a collection of virtual standby machines.
        /// </summary>
        /// <param name="exportConfigurations">VM export parameters.</param>
        /// <returns>Status for an associated VM.</returns>
        VirtualStandbyTargetStatusCollection GetVirtualStandbyTargetStatus(IList<AgentExportConfiguration> exportConfigurations);

        /// <summary>
        /// Starts a virtual machine.
        /// </summary>
        /// <param name="machineLocation">VM location information.</param>
        void StartVirtualMachine(VirtualMachineLocation machineLocation);

        /// <summary>
        /// Stops a virtual machine powering it off.
        /// </summary>
        /// <param name="machineLocation">VM location information.</param>
        void StopVirtualMachine(VirtualMachineLocation machineLocation);

        /// <summary>
        /// Gets existing network switches for a virtual machine location.
        /// </summary>
        /// <param name="machineLocation">VM location information.</param>
        /// <returns>List of defined switches along with their type.</returns>
        VirtualMachineSwitchCollection GetAgentVirtualStandbyNetworkSwitches(VirtualMachineLocation machineLocation);

        /// <summary>
        /// Gets existing network adapters of a virtual machine.
        /// </summary>
        /// <param name="machineLocation">VM location information.</param>
        /// <returns>List of defined network adapters.</returns>
        VirtualMachineNetworkAdapterCollection GetAgentVirtualStandbyNetworkAdapters(VirtualMachineLocation machineLocation);

        /// <summary>
        /// Creates network adapter inside a virtual machine.
        /// </summary>
        /// <param name="machineLocation">VM location information.</param>
        /// <param name="targetSwitch">A target switch which will be wired to the newly created network adapter.</param>
        void CreateAgentVirtualStandbyNetworkAdapter(VirtualMachineLocation machineLocation, VirtualMachineSwitch targetSwitch);
    }

    /// <summary>
    /// Virtual machine status.
    /// </summary>
    public enum VirtualMachineStatus
    {
        /// <summary>
        ///  The status of the virtual machine cannot be determined.
        /// </summary>
        [Display(Name = nameof(ApplianceLocalization.VirtualMachineStatus_Unknown), ResourceType = typeof(ApplianceLocalization))]
        Unknown = 0,

        /// <summary>
        /// The virtual machine doesn't exist.
        /// </summary>
        [Display(Name = nameof(ApplianceLocalization.VirtualMachineStatus_NotCreated), ResourceType = typeof(ApplianceLocalization))]
        NotCreated = 1,

        /// <summary>
        /// The virtual machine is suspended.
        /// </summary>
        [Display(Name = nameof(ApplianceLocalization.VirtualMachineStatus_Suspended), ResourceType = typeof(ApplianceLocalization))]
        Suspended = 2,

        /// <summary>
        /// The virtual machine is starting up.
        /// </summary>
        [Display(Name = nameof(ApplianceLocalization.VirtualMachineStatus_Starting), ResourceType = typeof(ApplianceLocalization))]
        Starting = 3,

        /// <summary>
        /// The virtual machine is running.
        /// </summary>
        [Display(Name = nameof(ApplianceLocalization.VirtualMachineStatus_Running), ResourceType = typeof(ApplianceLocalization))]
        Running = 4,

        /// <summary>
        /// The virtual machine is shutting down.
        /// </summary>
        [Display(Name = nameof(ApplianceLocalization.VirtualMachineStatus_Stopping), ResourceType = typeof(ApplianceLocalization))]
        Stopping = 5,

        /// <summary>
        /// The virtual machine is not running.
        /// </summary>
        [Display(Name = nameof(ApplianceLocalization.VirtualMachineStatus_Stopped), ResourceType = typeof(ApplianceLocalization))]
        Stopped = 6,
    }

    /// <summary>
    /// Contract for Virtual Standby Target factory.
    /// </summary>
    public interface IVirtualStandbyTargetFactory
    {
        /// <summary>
        /// Creates Virtual Standby Target instance, specific to a given type.
        /// </summary>
        /// <param name="locationType">Location type.</param>
        /// <returns>Created instance.</returns>
        IVirtualStandbyTarget Create(Type locationType);
    }
}
