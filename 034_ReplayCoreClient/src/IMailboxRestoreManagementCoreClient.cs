using System.ServiceModel;
using System.Threading.Tasks;
using Replay.Core.Contracts.MailboxRestore;
using WCFClientBase;
using System;
using CoreMrSearch=Replay.Core.Contracts.MailboxRestore.Search;
using CoreMrRestore=Replay.Core.Contracts.MailboxRestore.Restore;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Exchange;

namespace Replay.Core.Client
{
	public interface IMailboxRestoreManagementCoreClient
	{
		#region ResetConnection
		/// <summary>
		/// Closes connection to physical MailboxRestore server which was open since last call of AcquireMailboxRestoreServer.
		/// </summary>
		void ResetConnection();
		#endregion

		#region GetConfiguration
		/// <summary>
		/// Gets the configuration.
		/// </summary>
		/// <returns>configuration</returns>
		MailboxRestoreServiceConfiguration GetConfiguration();

		/// <summary>
		/// Gets the configuration.
		/// </summary>
		/// <returns>configuration</returns>
		Task<MailboxRestoreServiceConfiguration> StartGetConfiguration();

		/// <summary>
		/// Gets the configuration.
		/// </summary>
		/// <returns>configuration</returns>
		CachedResponse<MailboxRestoreServiceConfiguration> CachedGetConfiguration(string knownETag);

		/// <summary>
		/// Gets the configuration.
		/// </summary>
		/// <returns>configuration</returns>
		Task<CachedResponse<MailboxRestoreServiceConfiguration>> StartCachedGetConfiguration(string knownETag);
		#endregion

		#region SetConfiguration

		/// <summary>
		/// Sets the configuration.
		/// </summary>
		/// <param name="configuration">The configuration.</param>
		void SetConfiguration(MailboxRestoreServiceConfiguration configuration);


		/// <summary>
		/// Sets the configuration.
		/// </summary>
		/// <param name="configuration">The configuration.</param>
		Task StartSetConfiguration(MailboxRestoreServiceConfiguration configuration);

		#endregion
		#region VerifyDatabaseFilePath

		/// <summary>
		/// Verifies that specified path is a valid database file.
		/// If file is not even database file throws ArgumentException.
		/// </summary>
		/// <exception cref="FaultException{ServiceFaultException}">databaseFilePath parameter does not point to database file or cannot be opened.</exception>
		void VerifyDatabaseFilePath(String databaseFilePath);

		/// <summary>
		/// Verifies that specified path is a valid database file.
		/// If file is not even database file throws ArgumentException.
		/// </summary>
		/// <exception cref="FaultException{ServiceFaultException}">databaseFilePath parameter does not point to database file or cannot be opened.</exception>
		Task StartVerifyDatabaseFilePath(String databaseFilePath);
		#endregion

		#region VerifyDatabaseLogsPath

		/// <summary>
		/// Verifies that specified path is valid database logs folder.
		/// </summary>
		/// <returns>
		/// <c>true</c> if specified path is valid logs folder <c>false</c> if <c>null</c> or <c>empty</c>.
		/// </returns>
		/// <exception cref="FaultException{ServiceFaultException}">
		/// If specified path is not valid logs folder.
		/// </exception>
		bool VerifyDatabaseLogsPath(String logsPath);

		/// <summary>
		/// Verifies that specified path is valid database logs folder.
		/// </summary>
		/// <returns>
		/// <c>true</c> if specified path is valid logs folder <c>false</c> if <c>null</c> or <c>empty</c>.
		/// </returns>
		/// <exception cref="FaultException{ServiceFaultException}">
		/// If specified path is not valid logs folder.
		/// </exception>
		Task<bool> StartVerifyDatabaseLogsPath(String logsPath);
		#endregion
		#region VerifyDatabaseSystemPath

		/// <summary>
		/// Verifies that specified path is valid database system check file path.
		/// </summary>
		/// <returns>
		/// <c>true</c> if specified path is valid db system check file <c>false</c> if <c>null</c> or <c>empty</c>.
		/// </returns>
		/// <exception cref="FaultException{ServiceFaultException}">
		/// If specified path is not valid.
		/// </exception>
		bool VerifyDatabaseSystemPath(String systemPath);

		/// <summary>
		/// Verifies that specified path is valid database system check file path.
		/// </summary>
		/// <returns>
		/// <c>true</c> if specified path is valid db system check file <c>false</c> if <c>null</c> or <c>empty</c>.
		/// </returns>
		/// <exception cref="FaultException{ServiceFaultException}">
		/// If specified path is not valid.
		/// </exception>
		Task<bool> StartVerifyDatabaseSystemPath(String systemPath);
		#endregion
		#region Opening
		/// <summary>
		/// Opens the database.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns>Database id</returns>
		Guid OpenDatabase(OpenExchangeDatabaseRequest request);

		/// <summary>
		/// Opens the database.
		/// </summary>
		/// <param name="request">The request.</param>
		/// <returns>Database id</returns>
		Task<Guid> StartOpenDatabase(OpenExchangeDatabaseRequest request);
		#endregion

		#region GetOpenDatabases
		/// <summary>
		/// Gets the open databases.
		/// </summary>
		MrDatabaseCollection GetOpenDatabases();
		/// <summary>
		/// Gets the open databases.
		/// </summary>
		Task<MrDatabaseCollection> StartGetOpenDatabases();
		/// <summary>
		/// Gets the open databases.
		/// </summary>
		CachedResponse<MrDatabaseCollection> CachedGetOpenDatabases(string knownETag);
		/// <summary>
		/// Gets the open databases.
		/// </summary>
		Task<CachedResponse<MrDatabaseCollection>> StartCachedGetOpenDatabases(string knownETag);
		#endregion

		#region CloseDatabase
		/// <summary>
		/// Closes the database.
		/// </summary>
		/// <param name="databaseId">The database id.</param>
		void CloseDatabase(string databaseId);
		/// <summary>
		/// Closes the database.
		/// </summary>
		/// <param name="databaseId">The database id.</param>
		Task StartCloseDatabase(string databaseId);
		#endregion

		#region GetMailboxes
		/// <summary>
		/// Gets the mailboxes.
		/// </summary>
		/// <param name="databaseId">The database id.</param>
		MrMailboxCollection GetMailboxes(string databaseId);
		/// <summary>
		/// Gets the mailboxes.
		/// </summary>
		/// <param name="databaseId">The database id.</param>
		Task<MrMailboxCollection> StartGetMailboxes(string databaseId);
		/// <summary>
		/// Gets the mailboxes.
		/// </summary>
		CachedResponse<MrMailboxCollection> CachedGetMailboxes(string databaseId, string knownETag);
		/// <summary>
		/// Gets the mailboxes.
		/// </summary>
		Task<CachedResponse<MrMailboxCollection>> StartCachedGetMailboxes(string databaseId, string knownETag);
		#endregion

		#region GetFolders
		/// <summary>
		/// Gets the folders.
		/// If the mailbox of the request is not specified returns all folders,
		/// otherwise only one mailbox folders.
		/// </summary>
		/// <param name="request">Folder filter..</param>
		/// <exception cref="FaultException{ServiceFaultException}">
		/// The database of the request is not found on the server or the mailbox is not access.
		/// </exception>
		MrFolderCollection GetFolders(GetFoldersRequest request);
		/// <summary>
		/// Gets the folders.
		/// If the mailbox of the request is not specified returns all folders,
		/// otherwise only one mailbox folders.
		/// </summary>
		/// <param name="request">Folder filter..</param>
		/// <exception cref="FaultException{ServiceFaultException}">
		/// The database of the request is not found on the server or the mailbox is not access.
		/// </exception>
		Task<MrFolderCollection> StartGetFolders(GetFoldersRequest request);
		#endregion

		#region GetFolderItems
		/// <summary>
		/// Gets the filtered mr folder items by page.
		/// </summary>
		/// <param name="max">The max.</param>
		/// <param name="page">The page.</param>
		/// <param name="filter">The filter.</param>
		GetFolderItemsResponse GetFilteredMrFolderItemsByPage(String max, String page, MrFolderItemFilter filter);
		/// <summary>
		/// Gets the filtered mr folder items by page.
		/// </summary>
		/// <param name="max">The max.</param>
		/// <param name="page">The page.</param>
		/// <param name="filter">The filter.</param>
		Task<GetFolderItemsResponse> StartGetFilteredMrFolderItemsByPage(String max, String page, MrFolderItemFilter filter);
		#endregion

		#region GetExchangeVersion
		/// <summary>
		/// Gets the exchange version.
		/// </summary>
		/// <param name="request">The request.</param>
		ExchangeServerVersion GetExchangeVersion(OpenExchangeDatabaseRequest request);
		/// <summary>
		/// Gets the exchange version.
		/// </summary>
		/// <param name="request">The request.</param>
		Task<ExchangeServerVersion> StartGetExchangeVersion(OpenExchangeDatabaseRequest request);
		#endregion

		#region VerifyExchangeDlls
		/// <summary>
		/// Verifies that all required dlls present on this machine. If some are absent RequiredExchangeDllsAbsentFault is thrown.
		/// </summary>
		/// <param name="version">The version.</param>
		void VerifyExchangeDlls(ExchangeServerVersion version);
		/// <summary>
		/// Verifies that all required dlls present on this machine. If some are absent RequiredExchangeDllsAbsentFault is thrown.
		/// </summary>
		/// <param name="version">The version.</param>
		Task StartVerifyExchangeDlls(ExchangeServerVersion version);
		#endregion

		#region GetRequiredExchangeDlls
		/// <summary>
		/// Gets the required dlls.
		/// </summary>
		ExchangeDllCollection GetRequiredExchangeDlls(ExchangeServerVersion version);
		/// <summary>
		/// Gets the required dlls.
		/// </summary>
		Task<ExchangeDllCollection> StartGetRequiredExchangeDlls(ExchangeServerVersion version);
		#endregion

		#region GetRequiredDllsInfo
		/// <summary>
		/// Gets the required dlls info.
		/// </summary>
		/// <param name="request">The request.</param>
		ExchangeDllCollection GetRequiredDllsInfo(GetRequiredDllsInfoRequest request);
		/// <summary>
		/// Gets the required dlls info.
		/// </summary>
		/// <param name="request">The request.</param>
		Task<ExchangeDllCollection> StartGetRequiredDllsInfo(GetRequiredDllsInfoRequest request);
		#endregion

		#region RequiredDlls

		/// <summary>
		/// Copies the required dlls.
		/// </summary>
		/// <param name="request">The request.</param>
		void CopyRequiredDlls(CopyRequiredDllsRequest request);
		/// <summary>
		/// Copies the required dlls.
		/// </summary>
		/// <param name="request">The request.</param>
		Task StartCopyRequiredDlls(CopyRequiredDllsRequest request);
		/// <summary>
		/// Downloads the required dlls.
		/// </summary>
		ExchangeDllFileCollection DownloadRequiredDlls(string exchangeVersion);
		/// <summary>
		/// Downloads the required dlls.
		/// </summary>
		Task<ExchangeDllFileCollection> StartDownloadRequiredDlls(string exchangeVersion);
		#endregion

		#region Search
		/// <summary>
		/// Starts the search.
		/// </summary>
		/// <param name="request">The request.</param>
		Guid StartSearch(CoreMrSearch.MrSearchJobRequest request);
		/// <summary>
		/// Starts the search.
		/// </summary>
		/// <param name="request">The request.</param>
		Task<Guid> StartStartSearch(CoreMrSearch.MrSearchJobRequest request);
		/// <summary>
		/// Gets the filtered search results by page.
		/// </summary>
		/// <param name="max">The max.</param>
		/// <param name="page">The page.</param>
		/// <param name="filter">The filter.</param>
		CoreMrSearch.GetSearchResultsResponse GetFilteredSearchResultsByPage(String max, String page, CoreMrSearch.MrSearchResultsFilter filter);
		/// <summary>
		/// Gets the filtered search results by page.
		/// </summary>
		/// <param name="max">The max.</param>
		/// <param name="page">The page.</param>
		/// <param name="filter">The filter.</param>
		Task<CoreMrSearch.GetSearchResultsResponse> StartGetFilteredSearchResultsByPage(String max, String page, CoreMrSearch.MrSearchResultsFilter filter);
		/// <summary>
		/// Gets the search search results reduced.
		/// </summary>
		/// <param name="id">The id.</param>
		CoreMrSearch.MrFoundItemCollection GetAllSearchResultsReduced(string id);
		/// <summary>
		/// Gets the search search results reduced.
		/// </summary>
		/// <param name="id">The id.</param>
		Task<CoreMrSearch.MrFoundItemCollection> StartGetAllSearchResultsReduced(string id);
		/// <summary>
		/// Gets the search search results reduced.
		/// </summary>
		CachedResponse<CoreMrSearch.MrFoundItemCollection> CachedGetAllSearchResultsReduced(string id, string knownETag);
		/// <summary>
		/// Gets the search search results reduced.
		/// </summary>
		Task<CachedResponse<CoreMrSearch.MrFoundItemCollection>> StartCachedGetAllSearchResultsReduced(string id, string knownETag);
		/// <summary>
		/// Determines whether [is search running] [the specified id].
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>
		/// 	<c>true</c> if [is search running] [the specified id]; otherwise, <c>false</c>.
		/// </returns>
		bool IsSearchRunning(string id);
		/// <summary>
		/// Determines whether [is search running] [the specified id].
		/// </summary>
		/// <param name="id">The id.</param>
		/// <returns>
		/// 	<c>true</c> if [is search running] [the specified id]; otherwise, <c>false</c>.
		/// </returns>
		Task<bool> StartIsSearchRunning(string id);
		/// <summary>
		/// Determines whether [is search running] [the specified id].
		/// </summary>
		CachedResponse<bool> CachedIsSearchRunning(string id, string knownETag);
		/// <summary>
		/// Determines whether [is search running] [the specified id].
		/// </summary>
		Task<CachedResponse<bool>> StartCachedIsSearchRunning(string id, string knownETag);
		#endregion

		#region Restore
		/// <summary>
		/// Creates the restore session.
		/// </summary>
		/// <param name="displayName">Display name of the restore session.</param>
		/// <param name="credentials">The credentials.</param>
		CoreMrRestore.MrRestoreSession CreateRestoreSession(string displayName, BaseCredentials credentials);

		/// <summary>
		/// Creates the restore session.
		/// </summary>
		/// <param name="displayName">Display name of the restore session.</param>
		/// <param name="credentials">The credentials.</param>
		Task<CoreMrRestore.MrRestoreSession> StartCreateRestoreSession(string displayName, BaseCredentials credentials);
		#endregion

		#region GetRestoreSessions
		/// <summary>
		/// Gets the restore sessions.
		/// </summary>
		CoreMrRestore.MrRestoreSessionCollection GetRestoreSessions();
		/// <summary>
		/// Gets the restore sessions.
		/// </summary>
		Task<CoreMrRestore.MrRestoreSessionCollection> StartGetRestoreSessions();
		/// <summary>
		/// Gets the restore sessions.
		/// </summary>
		CachedResponse<CoreMrRestore.MrRestoreSessionCollection> CachedGetRestoreSessions(string knownETag);
		/// <summary>
		/// Gets the restore sessions.
		/// </summary>
		Task<CachedResponse<CoreMrRestore.MrRestoreSessionCollection>> StartCachedGetRestoreSessions(string knownETag);
		#endregion

		#region RemoveRestoreSession
		/// <summary>
		/// Removes the restore session.
		/// </summary>
		/// <param name="restoreSessionId">The restore session id.</param>
		void RemoveRestoreSession(string restoreSessionId);
		/// <summary>
		/// Removes the restore session.
		/// </summary>
		/// <param name="restoreSessionId">The restore session id.</param>
		Task StartRemoveRestoreSession(string restoreSessionId);
		#endregion

		#region GetMapiProfiles
		/// <summary>
		/// Gets the mapi profiles.
		/// </summary>
		CoreMrRestore.MapiProfileCollection GetMapiProfiles(string restoreSessionId);
		/// <summary>
		/// Gets the mapi profiles.
		/// </summary>
		Task<CoreMrRestore.MapiProfileCollection> StartGetMapiProfiles(string restoreSessionId);
		#endregion

		#region GetGlobalAddressBook
		/// <summary>
		/// Gets GAL entries for specified restore session.
		/// </summary>
		/// <param name="restoreSessionId">The restore session id.</param>
		/// <param name="profileName">Name of the profile.</param>
		CoreMrRestore.AddressBookEntryCollection GetGlobalAddressBook(string restoreSessionId, string profileName);
		/// <summary>
		/// Gets GAL entries for specified restore session.
		/// </summary>
		/// <param name="restoreSessionId">The restore session id.</param>
		/// <param name="profileName">Name of the profile.</param>
		Task<CoreMrRestore.AddressBookEntryCollection> StartGetGlobalAddressBook(string restoreSessionId, string profileName);
		/// <summary>
		/// Gets GAL entries for specified restore session.
		/// </summary>
		CachedResponse<CoreMrRestore.AddressBookEntryCollection> CachedGetGlobalAddressBook(string restoreSessionId, string profileName, string knownETag);
		/// <summary>
		/// Gets GAL entries for specified restore session.
		/// </summary>
		Task<CachedResponse<CoreMrRestore.AddressBookEntryCollection>> StartCachedGetGlobalAddressBook(string restoreSessionId, string profileName, string knownETag);
		#endregion

		#region StartRestore
		/// <summary>
		/// Restores mailboxes.
		/// </summary>
		/// <param name="request">The restore job request.</param>
		Guid StartRestore(CoreMrRestore.MrRestoreJobRequest request);
		/// <summary>
		/// Restores mailboxes.
		/// </summary>
		/// <param name="request">The restore job request.</param>
		Task<Guid> StartStartRestore(CoreMrRestore.MrRestoreJobRequest request);
		#endregion

		#region ContinueRestore
		/// <summary>
		/// Continues the restore.
		/// </summary>
		/// <param name="restoreJobId">The restore job id.</param>
		void ContinueRestore(string restoreJobId);
		/// <summary>
		/// Continues the restore.
		/// </summary>
		/// <param name="restoreJobId">The restore job id.</param>
		Task StartContinueRestore(string restoreJobId);
		#endregion
	}
}
