/*
 * Declares the client calls for reading and writing a FoglightConfiguration. Each call has a
 * blocking form and a Task-returning Start form, reads also take a known ETag in Cached forms, and
 * ResetConnection sits alongside them.
 */
using System.Threading.Tasks;
using Replay.Core.Contracts.Foglight;
using WCFClientBase;

namespace Replay.Core.Client
{
    public interface IFoglightManagementCoreClient
    {
        void ResetConnection();
        FoglightConfiguration GetConfiguration();
        Task<FoglightConfiguration> StartGetConfiguration();
        CachedResponse<FoglightConfiguration> CachedGetConfiguration(string knownETag);
        Task<CachedResponse<FoglightConfiguration>> StartCachedGetConfiguration(string knownETag);
        void SetConfiguration(FoglightConfiguration configuration);
        Task StartSetConfiguration(FoglightConfiguration configuration);
    }
}
