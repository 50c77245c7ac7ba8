/*
 * Hands out IEsxServer connections for a host, port and credentials. Further calls keep a
 * connection alive, release it, or remove it from the cache.
 */
namespace Replay.Common.Contracts.Virtualization.VSphereApi
{
    public interface IEsxServerCacheService
    {
        IEsxServer GetEsxServer(string host, int port, string userName, string password);
        void KeepAliveConnection(IEsxServer esxServer);
        void ReleaseConnection(IEsxServer esxServer);

        void RemoveCachedEsxServer(IEsxServer esxServer);
    }
}
