/*
 * Contract for getting an Azure virtual machine as IVirtualMachine, by attaching or by creating.
 * Unlike IVirtualMachineFactory, it narrows location and credentials to Azure Resource Manager
 * types, and the CancellationToken comes last.
 */
using System.Threading;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Cloud.Credentials;

namespace Replay.Common.Contracts.Virtualization.Azure
{
    public interface IWindowsAzureVirtualMachineFactory
    {
        IVirtualMachine Attach(IWindowsAzureVirtualMachineLocation location, VirtualMachineParameters parameters, ICommonMetadata metadata, WindowsAzureResourceManagerCredentials credentials, CancellationToken cancellationToken);
        IVirtualMachine Create(IWindowsAzureVirtualMachineLocation location, VirtualMachineParameters parameters, ICommonMetadata metadata, WindowsAzureResourceManagerCredentials credentials, CancellationToken cancellationToken);
    }
}
