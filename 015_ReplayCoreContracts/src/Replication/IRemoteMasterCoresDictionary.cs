/*
 * Master-core map with lookups by client certificate thumbprint and by pairing request id. Both
 * keys are exposed by IRemoteMasterCore alongside its Id.
 */
namespace Replay.Core.Contracts.Replication
{
    using System;

    public interface IRemoteMasterCoresDictionary : IRemoteCoresDictionary<IRemoteMasterCore>
    {
        IRemoteMasterCore FindByThumbprint(string clientCertificateThumbprint);

        IRemoteMasterCore FindByRequestId(Guid requestId);
    }
}
