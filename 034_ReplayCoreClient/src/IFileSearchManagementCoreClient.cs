/*
 * Declares the client contract for file searches and for restoring found files. A search starts
 * from a FileSearchRequest and is then paused, resumed, cancelled or deleted by searchId. Its
 * status and its results are read from a startIndex. Restores start from a FileRestoreRequest and
 * are counted or cancelled by restoreId. Each call has a blocking form and a Start form returning
 * a Task.
 */
using System.Threading.Tasks;
using Replay.Core.Contracts.FileSearch;
using WCFClientBase;

namespace Replay.Core.Client
{
    public interface IFileSearchManagementCoreClient
    {
        void ResetConnection();

        /// <summary>
        /// StartSearch returns void, so the searchId used by the later calls is not taken from its
        /// result. Its Task twin is StartStartSearch.
        /// </summary>
        void StartSearch(FileSearchRequest request);
        Task StartStartSearch(FileSearchRequest request);
        void PauseSearch(string searchId);
        Task StartPauseSearch(string searchId);
        void ResumeSearch(string searchId);
        Task StartResumeSearch(string searchId);
        void CancelSearch(string searchId);
        Task StartCancelSearch(string searchId);
        void DeleteSearch(string searchId);
        Task StartDeleteSearch(string searchId);
        FileSearchInfoCollection GetAllSearchStatuses();
        Task<FileSearchInfoCollection> StartGetAllSearchStatuses();
        CachedResponse<FileSearchInfoCollection> CachedGetAllSearchStatuses(string knownETag);
        Task<CachedResponse<FileSearchInfoCollection>> StartCachedGetAllSearchStatuses(string knownETag);
        FileSearchInfo GetSearchStatus(string searchId);
        Task<FileSearchInfo> StartGetSearchStatus(string searchId);
        CachedResponse<FileSearchInfo> CachedGetSearchStatus(string searchId, string knownETag);
        Task<CachedResponse<FileSearchInfo>> StartCachedGetSearchStatus(string searchId, string knownETag);
        /// <summary>
        /// startIndex is typed as a string, so a caller passes a number such as 100 as "100". The
        /// Cached forms add the known ETag after it.
        /// </summary>
        FoundFileInfoCollection GetSearchResults(string searchId, string startIndex);
        Task<FoundFileInfoCollection> StartGetSearchResults(string searchId, string startIndex);
        CachedResponse<FoundFileInfoCollection> CachedGetSearchResults(string searchId, string startIndex, string knownETag);
        Task<CachedResponse<FoundFileInfoCollection>> StartCachedGetSearchResults(string searchId, string startIndex, string knownETag);
        /// <summary>
        /// Like StartSearch, this returns nothing, so the restoreId for the count and cancel calls
        /// is not taken from its result. Its Task twin is StartStartRestoreFiles.
        /// </summary>
        void StartRestoreFiles(FileRestoreRequest request);
        Task StartStartRestoreFiles(FileRestoreRequest request);
        uint GetRestoredFilesCount(string restoreId);
        Task<uint> StartGetRestoredFilesCount(string restoreId);
        CachedResponse<uint> CachedGetRestoredFilesCount(string restoreId, string knownETag);
        Task<CachedResponse<uint>> StartCachedGetRestoredFilesCount(string restoreId, string knownETag);
        void CancelRestore(string restoreId);
        Task StartCancelRestore(string restoreId);
    }
}
