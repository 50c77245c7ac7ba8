/*
 * Contract for getting an IVirtualMachineBuilder by attaching or by creating. It takes the same
 * location, parameters, metadata and CloudCredentials as IVirtualMachineFactory, but puts the
 * CancellationToken first instead of last.
 */
using System.Threading;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Cloud.Credentials;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVirtualMachineBuilderFactory
    {
        IVirtualMachineBuilder Attach(CancellationToken cancellationToken, IVirtualMachineLocation location, VirtualMachineParameters virtualMachineParameters, ICommonMetadata agentMetadata, CloudCredentials credentials);

        IVirtualMachineBuilder Create(CancellationToken cancellationToken, IVirtualMachineLocation location, VirtualMachineParameters virtualMachineParameters, ICommonMetadata agentMetadata, CloudCredentials credentials);
    }
}
