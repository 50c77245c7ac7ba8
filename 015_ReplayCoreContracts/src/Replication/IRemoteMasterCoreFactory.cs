/*
 * Builds an IRemoteMasterCore either from a client certificate thumbprint alone or from a stored
 * RemoteMasterCoreConfiguration.
 */
namespace Replay.Core.Contracts.Replication
{
    public interface IRemoteMasterCoreFactory
    {
        IRemoteMasterCore Create(string certificateThumbprint);

        IRemoteMasterCore Create(RemoteMasterCoreConfiguration remoteMasterCoreConfiguration);
    }
}
