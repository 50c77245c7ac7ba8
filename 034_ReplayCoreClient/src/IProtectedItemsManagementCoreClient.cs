/*
 * Defines the client contract for fetching the protected-items tree as one ProtectedItemsRoot. It
 * offers a blocking call, a Task-returning twin and ETag-based cached forms, beside
 * ResetConnection.
 */
using Replay.Core.Contracts.ProtectedItems;
using WCFClientBase;
using WCF = WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// Protected Items management interface.
    /// </summary>
    public interface IProtectedItemsManagementCoreClient
    {
        void ResetConnection();
        ProtectedItemsRoot GetProtectedItems();
        System.Threading.Tasks.Task<ProtectedItemsRoot> StartGetProtectedItems();
        CachedResponse<ProtectedItemsRoot> CachedGetProtectedItems(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<ProtectedItemsRoot>> StartCachedGetProtectedItems(string knownETag);
    }
}
