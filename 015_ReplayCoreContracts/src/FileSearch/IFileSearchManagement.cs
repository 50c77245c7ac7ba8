namespace Replay.Core.Contracts.FileSearch
{
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using WCFClientBase;

    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>
    /// An enum for file versioning options.
    /// </summary>
    public enum FileRestoreVersioning
    {
        /// <summary>
        /// No file versioning. If a file with the same name exists, it will not be restored.
        /// </summary>
        None,

        /// <summary>
        /// Restore all files with unique names adding an incremental number to the names of restored files.
        /// </summary>
        FileName,

        /// <summary>
        /// Create a new subdirectory for each file that has the same name as already restored file and restore it there.
        /// </summary>
        Subdirectory,
    }

    /// <summary>
    /// This interface allows to search for individual files in a range of recovery points.
    /// Backed by <see cref="IFileSearchJob"/>.
    /// </summary>
    /// <seealso cref="IFileSearchService" />
    [ServiceContract(Namespace = Namespaces.ManagementService)]
    [ManagementService("fileSearch/")]
    [Description("This interface allows to search for individual files in a range of recovery points.")]
    public interface IFileSearchManagement
    {
        /// <summary>
        /// Starts a new search.
        /// </summary>
        /// <param name="request">The request parameters.</param>
        [WebInvoke(UriTemplate = "new", Method = "POST")]
        [Description("Starts a new search.")]
        [FaultContract(typeof(ServerError))]
        void StartSearch(FileSearchRequest request);

        /// <summary>
        /// Pauses a running search.
        /// </summary>
        /// <param name="searchId">The search id.</param>
        [WebInvoke(UriTemplate = "pause/{searchId}", Method = "POST")]
        [Description("Pauses a running search.")]
        [FaultContract(typeof(ServerError))]
        void PauseSearch(string searchId);

        /// <summary>
        /// Resumes a paused search.
        /// </summary>
        /// <param name="searchId">The search id.</param>
        [WebInvoke(UriTemplate = "resume/{searchId}", Method = "POST")]
        [Description("Resumes a paused search.")]
        [FaultContract(typeof(ServerError))]
        void ResumeSearch(string searchId);

        /// <summary>
        /// Cancels running search and keeps its results.
        /// </summary>
        /// <param name="searchId">The search id.</param>
        [WebInvoke(UriTemplate = "cancel/{searchId}", Method = "POST")]
        [Description("Cancels running search and keeps its results.")]
        [FaultContract(typeof(ServerError))]
        void CancelSearch(string searchId);

        /// <summary>
        /// Removes search with its results.
        /// </summary>
        /// <param name="searchId">The search id.</param>
        [WebInvoke(UriTemplate = "{searchId}", Method = "DELETE")]
        [Description("Removes search with its results.")]
        [FaultContract(typeof(ServerError))]
        void DeleteSearch(string searchId);

        /// <summary>
        /// Gets a list of all searches.
        /// </summary>
        /// <returns>The list of statuses for all available searches.</returns>
        [WebGet(UriTemplate = "all")]
        [Description("Gets a list of all searches.")]
        [FaultContract(typeof(ServerError))]
        FileSearchInfoCollection GetAllSearchStatuses();

        /// <summary>
        /// Gets status info for a particular search.
        /// </summary>
        /// <param name="searchId">The search id.</param>
        /// <returns>Search info.</returns>
        [WebGet(UriTemplate = "info/{searchId}")]
        [Description("Gets status info for a particular search.")]
        [FaultContract(typeof(ServerError))]
        FileSearchInfo GetSearchStatus(string searchId);

        /// <summary>
        /// Gets a list of matching files for a particular search.
        /// </summary>
        /// <param name="searchId">The search id.</param>
        /// <param name="startIndex">The zero-based index for the first result to return, -1 for all results from the end of last request.</param>
        /// <returns>The search results, limited by a limit value set in the appliance configuration.</returns>
        /// <remarks><para>To get all search results in more than one call set the <paramref name="startIndex"/> to the number of results.</para></remarks>
        [WebGet(UriTemplate = "results/{searchId}?start={startIndex}")]
        [Description("Gets a list of matching files for a particular search.")]
        [FaultContract(typeof(ServerError))]
        FoundFileInfoCollection GetSearchResults(string searchId, string startIndex);

        /// <summary>
        /// Starts a new file restore process.
        /// </summary>
        /// <param name="request">The request parameters.</param>
        [WebInvoke(UriTemplate = "fileRetriever/new", Method = "POST")]
        [Description("Starts a new file restore process.")]
        [FaultContract(typeof(ServerError))]
        void StartRestoreFiles(FileRestoreRequest request);

        /// <summary>
        /// Gets the count of restored files.
        /// </summary>
        /// <param name="restoreId">The id of the file restore process.</param>
        /// <returns>The restored files count.</returns>
        [WebGet(UriTemplate = "fileRetriever/count/{restoreId}")]
        [Description("Gets a list of all searches.")]
        [FaultContract(typeof(ServerError))]
        uint GetRestoredFilesCount(string restoreId);

        /// <summary>
        /// Cancels a running file restore process.
        /// </summary>
        /// <param name="restoreId">The id of the file restore process.</param>
        [WebInvoke(UriTemplate = "fileRetriever/cancel/{restoreId}", Method = "POST")]
        [Description("Cancels a running file restore process.")]
        [FaultContract(typeof(ServerError))]
        void CancelRestore(string restoreId);
    }
}
