/*
 * Declares the client calls for listing ISO entries, as a blocking, Task-returning or ETag-keyed
 * cached read, and for deleting one entry by its string id, plus ResetConnection.
 */
using System.Threading.Tasks;
using Replay.Core.Contracts.BootCdBuilder;
using WCFClientBase;


namespace Replay.Core.Client
{
    public interface IIsoDatabaseManagementCoreClient
    {
        void ResetConnection();

        GetAllIsoEntriesResponse GetAllIsoEntries();
        Task<GetAllIsoEntriesResponse> StartGetAllIsoEntries();
        CachedResponse<GetAllIsoEntriesResponse> CachedGetAllIsoEntries(string knownETag);
        Task<CachedResponse<GetAllIsoEntriesResponse>> StartCachedGetAllIsoEntries(string knownETag);

        void DeleteIsoEntry(string entryId);
        Task StartDeleteIsoEntry(string entryId);
    }
}
