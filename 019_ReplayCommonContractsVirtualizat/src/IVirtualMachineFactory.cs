/*
 * Contract for getting an IVirtualMachine by creating or attaching, with identical arguments for
 * both and the CancellationToken last. The Azure variant narrows location and credentials to Azure
 * types.
 */
using System.Threading;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Cloud.Credentials;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVirtualMachineFactory
    {
        IVirtualMachine Create(IVirtualMachineLocation location, VirtualMachineParameters virtualMachineParameters, ICommonMetadata agentMetadata, CloudCredentials credentials, CancellationToken cancellationToken);

        IVirtualMachine Attach(IVirtualMachineLocation location, VirtualMachineParameters virtualMachineParameters, ICommonMetadata agentMetadata, CloudCredentials credentials, CancellationToken cancellationToken);
    }
}
