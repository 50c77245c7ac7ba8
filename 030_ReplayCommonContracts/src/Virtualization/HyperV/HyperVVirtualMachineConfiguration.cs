/*
 * Holds a Hyper-V virtual machine's configuration file list and user snapshot type; the list is
 * created once here and can't be replaced.
 */
namespace Replay.Common.Contracts.Virtualization.HyperV
{
    public class HyperVVirtualMachineConfiguration
    {
        public HyperVVirtualMachineConfiguration()
        {
            ConfigurationFiles = new VirtualMachineConfigurationFileCollection();            
        }

        public VirtualMachineConfigurationFileCollection ConfigurationFiles { get; }
        public HyperV.Protection.UserSnapshotType SnapshotsType { get; set; }
    }
}
