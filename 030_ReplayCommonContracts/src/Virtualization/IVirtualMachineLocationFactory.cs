/*
 * Builds a VirtualMachineLocation from destination-specific settings, with one method per
 * destination kind, and every method takes the machine name. FromWorkstationPath optionally takes
 * a VmwareVersion. FromEsxLocation places the machine by datastore, resource pool, compute
 * resource and datacenter ids. FromEC2Location takes a VPC and instance options,
 * FromHyperVLocation takes a path on a server, and three VirtualBox variants cover local, remote
 * Windows and remote Linux hosts.
 */
using Replay.Common.Contracts.Virtualization.HyperV;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVirtualMachineLocationFactory
    {
        VirtualMachineLocation FromWorkstationPath(string path, string name);
        VirtualMachineLocation FromWorkstationPath(string path, string name, VmwareVersion vmwareVersion);
        /// <summary>
        /// The machine name comes last. The ids before it choose the placement on the vcenter host,
        /// which is reached through port, userName and password.
        /// </summary>
        VirtualMachineLocation FromEsxLocation(
            string vcenter,
            int port,
            string userName,
            string password,
            string datastoreId,
            string resourcePoolId,
            string computeResourceId,
            string datacenterId,
            string name
        );

        /// <summary>
        /// Only an accessId is passed, with no password argument; the four bools are per-instance
        /// options.
        /// </summary>
        VirtualMachineLocation FromEC2Location(
            string accessId,
            string vpcId,
            bool copyUserData,
            bool terminationProtection,
            bool terminateOnShutdown,
            bool enableCloudwatch,
            string name
        );

        /// <summary>
        /// The only method taking a typed extended-parameters object. Its port is uint here,
        /// whereas FromEsxLocation uses int.
        /// </summary>
        VirtualMachineLocation FromHyperVLocation(
            string path,
            string name,
            string hyperVServerAddress,
            uint port,
            string userName,
            string password,
            HyperVExtendedParameters extendedParameters);

        VirtualMachineLocation FromVirtualBoxLocation(string path, string name, string uuid, string userName, string password);

        /// <summary>
        /// Takes two credential pairs: one for the share holding path and one for an account.
        /// </summary>
        VirtualMachineLocation FromVirtualBoxRemoteWindowsVirtualMachineLocation(
            string path,
            string name,
            string shareUserName,
            string sharePassword,
            string uuid,
            string accountUserName,
            string accountPassword);

        /// <summary>
        /// Reaches the host by port with a timeout, both passed as uint. Here uuid comes last,
        /// whereas the other VirtualBox methods take it earlier.
        /// </summary>
        VirtualMachineLocation FromVirtualBoxRemoteLinuxVirtualMachineLocation(
            string path,
            string name,
            string host,
            string userName,
            string password,
            uint port,
            uint timeout,
            string uuid);
    }
}
