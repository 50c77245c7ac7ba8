using System;
using Replay.Core.Contracts;
using Replay.Core.Contracts.CoreConfigurationBackupRestore;
using Replay.Core.Contracts.DedupeVolumeManager.Jobs;
using Replay.Core.Contracts.DeferredDelete;
using Replay.Core.Contracts.Repositories;
using WCFClientBase;
using Replay.Core.Contracts.Repositories.Caching;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Client
{
    /// <summary>
    /// IRepositoryManagementCoreClient Interface
    /// An interface for <c>RepositoryManagementCoreClient</c> methods calls.
    /// </summary>
    public interface IRepositoryManagementCoreClient
    {
        /// <summary>
        ///<para>
        /// Resets the connection.
        ///</para>
        /// </summary>
        void ResetConnection();

        #region ConfigurationServer Methods

        /// <summary>
        ///<para>
        /// Gets repository service configuration.
        ///</para>
        /// </summary>
        ///<returns>
        /// The <see cref = "RepositoryServiceConfiguration" /> contains the repository service configuration info.
        ///</returns>
        RepositoryServiceConfiguration GetConfiguration();

        /// <summary>
        ///<para>
        /// Gets repository service configuration.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RepositoryServiceConfiguration> StartGetConfiguration();

        /// <summary>
        ///<para>
        /// Gets repository service configuration.
        ///</para>
        /// </summary>
        ///<returns>
        /// The <see cref = "RepositoryServiceConfiguration" /> contains the repository service configuration info.
        ///</returns>
        CachedResponse<RepositoryServiceConfiguration> CachedGetConfiguration(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository service configuration.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<CachedResponse<RepositoryServiceConfiguration>> StartCachedGetConfiguration(string knownETag);

        /// <summary>
        ///<para>
        /// Sets repository service configuration.
        ///</para>
        /// </summary>
        void SetConfiguration(RepositoryServiceConfiguration configuration);

        /// <summary>
        ///<para>
        /// Sets repository service configuration.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task StartSetConfiguration(RepositoryServiceConfiguration configuration);

        #endregion

        /// <summary>
        ///<para>
        /// Adds new repository.
        ///</para>
        /// </summary>
        ///<param name="newRepository">
        ///<para>Contains the new repository information. </para>
        ///</param>
        void Create(NewRepository newRepository);

        /// <summary>
        ///<para>
        /// Adds new repository.
        ///</para>
        /// </summary>
        ///<param name="newRepository">
        ///<para>Contains the new repository information. </para>
        ///</param>
        System.Threading.Tasks.Task StartCreate(NewRepository newRepository);

        /// <summary>
        ///<para>
        /// Adds new repository.
        ///</para>
        /// </summary>
        ///<param name="newRepository">
        ///<para>Contains the new repository information. </para>
        ///</param> 
        /// <returns>
        /// Created repository ID.
        ///</returns>
        Guid CreateRepository(NewRepository newRepository);

        /// <summary>
        ///<para>
        /// Adds new repository.
        ///</para>
        /// </summary>
        ///<param name="newRepository">
        ///<para>Contains the new repository information. </para>
        ///</param> 
        System.Threading.Tasks.Task<Guid> StartCreateRepository(NewRepository newRepository);

        /// <summary>
        ///<para>
        /// Creates a NAS type repository
        ///</para>
        /// </summary>
        /// <param name="newNasRepository">
        ///<para>Contains the information needed to create a NAS repository.</para>
        /// </param>
        /// <returns>
        /// Created repository ID.
        /// </returns> 
        Guid CreateNasRepository(NewNasRepository newNasRepository);

        /// <summary>
        ///<para>
        /// Creates a NAS type repository
        ///</para>
        /// </summary>
        /// <param name="newNasRepository">
        ///<para>Contains the information needed to create a NAS repository.</para>
        /// </param> 
        System.Threading.Tasks.Task<Guid> StartCreateNasRepository(NewNasRepository newNasRepository);

        ///<summary>
        /// Adds repositories to be managed by the RRC server by the specified configurations.
        ///</summary>
        /// <param name="configurations">
        ///<para>Repository configurations to be managed by the RRC server</para>
        /// </param>
        void AddExistentByConfigurations(RepositoryConfigurations configurations);

        ///<summary>
        /// Adds repositories to be managed by the RRC server by the specified configurations.
        ///</summary>
        /// <param name="configurations">
        ///<para>Repository configurations to be managed by the RRC server</para>
        /// </param> 
        System.Threading.Tasks.Task StartAddExistentByConfigurations(RepositoryConfigurations configurations);

        ///<summary>
        /// Adds repositories to be managed by the RRC server from a specified directory.
        ///</summary>
        /// <param name="directory">
        ///<para>Specifies repositories directory</para>
        /// </param>
        void AddExistentWithIds(AddRepositoriesDirectory directory);

        ///<summary>
        /// Adds repositories to be managed by the RRC server from a specified directory.
        ///</summary>
        /// <param name="directory">
        ///<para>Specifies repositories directory</para>
        /// </param> 
        System.Threading.Tasks.Task StartAddExistentWithIds(AddRepositoriesDirectory directory);

        /// <summary>
        /// Gets existent repositories  by the specified directory.
        /// </summary>
        /// <param name="directory">
        /// <para>A directory containing repositories</para>
        /// </param>
        /// <returns>
        /// The <see cref="RepositoryConfigurations" /> contains repositories configurations.
        /// </returns>
        RepositoryConfigurations GetExistent(RepositoryDirectory directory);

        /// <summary>
        /// Gets existent repositories  by the specified directory.
        /// </summary>
        /// <param name="directory">
        /// <para>A directory containing repositories</para>
        /// </param>
        System.Threading.Tasks.Task<RepositoryConfigurations> StartGetExistent(RepositoryDirectory directory);

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        ///<returns>
        /// The <see cref = "RepositoryInfoCollection" /> contains the repositories information.
        ///</returns>
        RepositoryInfoCollection GetRepositories();

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RepositoryInfoCollection> StartGetRepositories();

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        ///<returns>
        /// The <see cref = "RepositoryInfoCollection" /> contains the repositories information.
        ///</returns>
        CachedResponse<RepositoryInfoCollection> CachedGetRepositories(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<CachedResponse<RepositoryInfoCollection>> StartCachedGetRepositories(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        ///<returns>
        /// The <see cref = "RepositoryInfoCollection" /> contains the deletion repositories information.
        ///</returns>
        RepositoryInfoCollection GetAllRepositories();

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RepositoryInfoCollection> StartGetAllRepositories();

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        ///<returns>
        /// The <see cref = "RepositoryInfoCollection" /> contains the deletion repositories information.
        ///</returns>
        CachedResponse<RepositoryInfoCollection> CachedGetAllRepositories(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<CachedResponse<RepositoryInfoCollection>> StartCachedGetAllRepositories(string knownETag);

        /// <summary>
        ///<para>
        /// Gets only dvm repository information.
        ///</para>
        /// </summary> 
        /// <returns>
        /// The <see cref = "RepositoryInfoCollection" /> contains the repositories information.
        /// </returns>
        RepositoryInfoCollection GetDvmRepositories();

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RepositoryInfoCollection> StartGetDvmRepositories();

        /// <summary>
        ///<para>
        /// Gets only dvm repository information.
        ///</para>
        /// </summary> 
        /// <returns>
        /// The <see cref = "RepositoryInfoCollection" /> contains the repositories information.
        /// </returns>
        CachedResponse<RepositoryInfoCollection> CachedGetDvmRepositories(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<CachedResponse<RepositoryInfoCollection>> StartCachedGetDvmRepositories(string knownETag);

        /// <summary>
        ///<para>
        /// Gets only dvm repository information with PurposeType=ReplicationOnly.
        ///</para>
        /// </summary> 
        /// <returns>
        /// The <see cref = "RepositoryInfoCollection" /> contains the repositories information.
        /// </returns>
        RepositoryInfoCollection GetReplicationOnlyDvmRepositories();

        /// <summary>
        ///<para>
        /// Gets only dvm repository information with PurposeType=ReplicationOnly.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RepositoryInfoCollection> StartGetReplicationOnlyDvmRepositories();

        /// <summary>
        ///<para>
        /// Gets only dvm repository information with PurposeType=ReplicationOnly.
        ///</para>
        /// </summary> 
        /// <returns>
        /// The <see cref = "RepositoryInfoCollection" /> contains the repositories information.
        /// </returns>
        CachedResponse<RepositoryInfoCollection> CachedGetReplicationOnlyDvmRepositories(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<CachedResponse<RepositoryInfoCollection>> StartCachedGetReplicationOnlyDvmRepositories(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        ///<returns>
        /// The <see cref = "RepositoryInfoCollection" /> contains the repositories information.
        ///</returns>
        RepositoryInfoCollection GetAllPurposeDvmRepositories();

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RepositoryInfoCollection> StartGetAllPurposeDvmRepositories();

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        ///<returns>
        /// The <see cref = "RepositoryInfoCollection" /> contains the repositories information.
        ///</returns>
        CachedResponse<RepositoryInfoCollection> CachedGetAllPurposeDvmRepositories(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<CachedResponse<RepositoryInfoCollection>> StartCachedGetAllPurposeDvmRepositories(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository summary information.
        ///</para>
        /// </summary> 
        /// <returns>
        /// The <see cref = "RepositorySummaryInfoCollection" /> contains the repositories summary information.
        /// </returns>
        ManagementMethodCallResult<RepositorySummaryInfoCollection> GetRepositorySummaries();

        /// <summary>
        ///<para>
        /// Gets repository summary information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RepositorySummaryInfoCollection> StartGetRepositorySummaries();

        /// <summary>
        ///<para>
        /// Gets repository summary information.
        ///</para>
        /// </summary> 
        /// <returns>
        /// The <see cref = "RepositorySummaryInfoCollection" /> contains the repositories summary information.
        /// </returns>
        CachedResponse<RepositorySummaryInfoCollection> CachedGetRepositorySummaries(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository summary information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<CachedResponse<RepositorySummaryInfoCollection>> StartCachedGetRepositorySummaries(string knownETag);

        /// <summary>
        ///<para>
        /// Gets only dvm repository summary information.
        ///</para>
        /// </summary> 
        /// <returns>
        /// The <see cref = "RepositorySummaryInfoCollection" /> contains the repositories summary information.
        /// </returns>
        RepositorySummaryInfoCollection GetDvmRepositorySummaries();

        /// <summary>
        ///<para>
        /// Gets only dvm repository summary information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RepositorySummaryInfoCollection> StartGetDvmRepositorySummaries();

        /// <summary>
        ///<para>
        /// Gets only dvm repository summary information.
        ///</para>
        /// </summary> 
        /// <returns>
        /// The <see cref = "RepositorySummaryInfoCollection" /> contains the repositories summary information.
        /// </returns>
        CachedResponse<RepositorySummaryInfoCollection> CachedGetDvmRepositorySummaries(string knownETag);

        /// <summary>
        ///<para>
        /// Gets only dvm repository summary information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<CachedResponse<RepositorySummaryInfoCollection>> StartCachedGetDvmRepositorySummaries(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository summary information.
        ///</para>
        /// </summary> 
        /// <returns>
        /// The <see cref = "RepositorySummaryInfoCollection" /> contains the repositories summary information.
        /// </returns>
        ManagementMethodCallResult<RepositorySummaryInfoCollection> GetO3EAndPhantomRepositorySummaries();

        /// <summary>
        ///<para>
        /// Gets repository summary information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RepositorySummaryInfoCollection> StartGetO3EAndPhantomRepositorySummaries();

        /// <summary>
        ///<para>
        /// Gets repository summary information.
        ///</para>
        /// </summary> 
        /// <returns>
        /// The <see cref = "RepositorySummaryInfoCollection" /> contains the repositories summary information.
        /// </returns>
        CachedResponse<RepositorySummaryInfoCollection> CachedGetO3EAndPhantomRepositorySummaries(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository summary information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<CachedResponse<RepositorySummaryInfoCollection>> StartCachedGetO3EAndPhantomRepositorySummaries(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        /// <param name="id">
        ///<para> contains repository id.</para>
        /// </param>
        /// <returns>
        /// The <see cref = "RepositoryInfo" /> contains repository complete information.
        ///</returns>
        RepositoryInfo GetRepositoryById(string id);

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        /// <param name="id">
        ///<para> contains repository id.</para>
        /// </param>
        System.Threading.Tasks.Task<RepositoryInfo> StartGetRepositoryById(string id);

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        /// <param name="id">
        ///<para> contains repository id.</para>
        /// </param>
        /// <returns>
        /// The <see cref = "RepositoryInfo" /> contains repository complete information.
        ///</returns>
        CachedResponse<RepositoryInfo> CachedGetRepositoryById(string id, string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository information.
        ///</para>
        /// </summary>
        /// <param name="id">
        ///<para> contains repository id.</para>
        /// </param>
        System.Threading.Tasks.Task<CachedResponse<RepositoryInfo>> StartCachedGetRepositoryById(string id, string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository's extended information.
        ///</para>
        /// </summary>
        ///<returns>
        /// The <see cref = "RepositoryExtendedSummaryCollection" /> contains repositories extended information.
        ///</returns>
        RepositoryExtendedSummaryCollection GetRepositoriesExtendedInfo();

        /// <summary>
        ///<para>
        /// Gets repository's extended information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RepositoryExtendedSummaryCollection> StartGetRepositoriesExtendedInfo();

        /// <summary>
        ///<para>
        /// Gets repository's extended information.
        ///</para>
        /// </summary>
        ///<returns>
        /// The <see cref = "RepositoryExtendedSummaryCollection" /> contains repositories extended information.
        ///</returns>
        CachedResponse<RepositoryExtendedSummaryCollection> CachedGetRepositoriesExtendedInfo(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository's extended information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<CachedResponse<RepositoryExtendedSummaryCollection>> StartCachedGetRepositoriesExtendedInfo(string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository's deferred delete statistics.
        ///</para>
        /// </summary>
        ///<returns>
        /// The <see cref = "DeferredDeleteStatistics" /> contains repository's deferred delete statistics.
        ///</returns>
        DeferredDeleteStatistics GetRepositoryDeferredDeleteStatisticsById(string id);

        /// <summary>
        ///<para>
        /// Gets repository's deferred delete statistics.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<DeferredDeleteStatistics> StartGetRepositoryDeferredDeleteStatisticsById(string id);

        /// <summary>
        ///<para>
        /// Gets repository's deferred delete statistics.
        ///</para>
        /// </summary>
        ///<returns>
        /// The <see cref = "DeferredDeleteStatistics" /> contains repository's deferred delete statistics.
        ///</returns>
        CachedResponse<DeferredDeleteStatistics> CachedGetRepositoryDeferredDeleteStatisticsById(string id, string knownETag);

        /// <summary>
        ///<para>
        /// Gets repository's deferred delete statistics.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<CachedResponse<DeferredDeleteStatistics>> StartCachedGetRepositoryDeferredDeleteStatisticsById(string id, string knownETag);

        /// <summary>
        /// Updates the repository specification (currently name and description).
        /// </summary>
        /// <param name="repositorySpecification">Contains repository received basic information fields to be updated.</param>
        void UpdateRepositorySpecification(RepositorySpecificationUpdate repositorySpecification);

        /// <summary>
        /// Updates the repository specification (currently name and description).
        /// </summary>
        /// <param name="repositorySpecification">Contains repository received basic information fields to be updated.</param>
        System.Threading.Tasks.Task StartUpdateRepositorySpecification(RepositorySpecificationUpdate repositorySpecification);

        /// <summary>
        /// Gets repository associated jobs
        /// </summary>
        /// <param name="id">Repository identifier.</param>
        /// <returns>
        /// Repository current associated jobs.
        /// </returns>
        RepositoryUsageCollection GetRepositoryUsage(string id);

        /// <summary>
        /// Gets repository associated jobs
        /// </summary>
        /// <param name="id">Repository identifier.</param>
        /// <returns>
        /// Repository current associated jobs.
        /// </returns>
        System.Threading.Tasks.Task<RepositoryUsageCollection> StartGetRepositoryUsage(string id);

        /// <summary>
        /// Gets repository associated jobs
        /// </summary>
        /// <param name="id">Repository identifier.</param>
        /// <returns>
        /// Repository current associated jobs.
        /// </returns>
        CachedResponse<RepositoryUsageCollection> CachedGetRepositoryUsage(string id, string knownETag);

        /// <summary>
        /// Gets repository associated jobs
        /// </summary>
        /// <param name="id">Repository identifier.</param>
        /// <returns>
        /// Repository current associated jobs.
        /// </returns>
        System.Threading.Tasks.Task<CachedResponse<RepositoryUsageCollection>> StartCachedGetRepositoryUsage(string id, string knownETag);

        /// <summary>
        ///<para>
        /// Deletes repository.
        ///</para>
        /// </summary>
        /// <param name="repositoryId">
        /// Identifies the repository the deletion request is issued on.
        /// </param> 
        Guid DeleteRepository(string repositoryId);

        /// <summary>
        ///<para>
        /// Asynchronously deletes repository.
        ///</para>
        /// </summary>
        /// <param name="repositoryId">
        /// Identifies the repository the deletion request is issued on.
        /// </param> 
        System.Threading.Tasks.Task<Guid> StartDeleteRepository(string repositoryId);

        /// <summary>
        /// Reformats the repository.
        /// </summary>
        /// <param name="repositoryId">
        /// Identifies the repository the reformat request is issued on.
        /// </param>
        void ReformatRepository(string repositoryId);

        /// <summary>
        /// Reformats the repository.
        /// </summary>
        /// <param name="repositoryId">
        /// Identifies the repository the reformat request is issued on.
        /// </param>
        System.Threading.Tasks.Task StartReformatRepository(string repositoryId);

        /// <summary>
        ///<para>
        /// Renames repository.
        ///</para>
        /// </summary>
        /// <param name="repositoryId">
        /// Identifies the repository the rename request is issued on.
        /// </param> 
        /// <param name="newReposName">
        /// New repository name.
        /// </param>
        void RenameRepository(string repositoryId, string newReposName);

        /// <summary>
        ///<para>
        /// Renames repository.
        ///</para>
        /// </summary>
        /// <param name="repositoryId">
        /// Identifies the repository the rename request is issued on.
        /// </param> 
        /// <param name="newReposName">
        /// New repository name.
        /// </param>
        System.Threading.Tasks.Task StartRenameRepository(string repositoryId, string newReposName);

        /// <summary>
        /// Appends file to repository.
        /// </summary>
        /// <param name="repositoryId">
        /// Identifies the repository which should get the new file.
        /// </param> 
        /// <param name="files">
        /// The files to be added.
        /// </param>
        void AppendRepositoryFiles(string repositoryId, RepositoryFilesSpecification files);

        /// <summary>
        /// Appends file to repository.
        /// </summary>
        /// <param name="repositoryId">
        /// Identifies the repository which should get the new file.
        /// </param> 
        /// <param name="files">
        /// The files to be added.
        /// </param>
        System.Threading.Tasks.Task StartAppendRepositoryFiles(string repositoryId, RepositoryFilesSpecification files);


        /// <summary>
        /// Returns repository file by its ID.
        /// </summary>
        /// <param name="repositoryId">
        /// Identifies the repository containing the requested file
        /// </param> 
        /// <param name="fileId">
        /// Identifies the file to be retrieved
        /// </param>
        /// <returns>
        /// The <see cref="RepositoryFileInfo" /> object describing the requested file
        /// </returns>
        RepositoryFileInfo GetRepositoryFile(string repositoryId, string fileId);

        /// <summary>
        /// Returns repository file by its ID.
        /// </summary>
        /// <param name="repositoryId">
        /// Identifies the repository containing the requested file
        /// </param> 
        /// <param name="fileId">
        /// Identifies the file to be retrieved
        /// </param>
        System.Threading.Tasks.Task<RepositoryFileInfo> StartGetRepositoryFile(string repositoryId, string fileId);

        /// <summary>
        /// Returns repository file by its ID.
        /// </summary>
        /// <param name="repositoryId">
        /// Identifies the repository containing the requested file
        /// </param> 
        /// <param name="fileId">
        /// Identifies the file to be retrieved
        /// </param>
        /// <returns>
        /// The <see cref="RepositoryFileInfo" /> object describing the requested file
        /// </returns>
        CachedResponse<RepositoryFileInfo> CachedGetRepositoryFile(string repositoryId, string fileId, string knownETag);

        /// <summary>
        /// Returns repository file by its ID.
        /// </summary>
        /// <param name="repositoryId">
        /// Identifies the repository containing the requested file
        /// </param> 
        /// <param name="fileId">
        /// Identifies the file to be retrieved
        /// </param>
        System.Threading.Tasks.Task<CachedResponse<RepositoryFileInfo>> StartCachedGetRepositoryFile(string repositoryId, string fileId, string knownETag);

        /// <summary>
        /// Checks to see if any repositories on the RRC have fallen into an error state during runtime.
        /// </summary>
        /// <returns>
        /// A boolean respresenting if any repository lists are not null.
        /// </returns>
        bool IsRepoErrors();

        /// <summary>
        /// Checks to see if any repositories on the RRC have fallen into an error state during runtime.
        /// </summary>
        /// <returns>
        /// A boolean respresenting if any repository lists are not null.
        /// </returns>
        System.Threading.Tasks.Task<bool> StartIsRepoErrors();

        /// <summary>
        /// Checks to see if any repositories on the RRC have fallen into an error state during runtime.
        /// </summary>
        /// <returns>
        /// A boolean respresenting if any repository lists are not null.
        /// </returns>
        CachedResponse<bool> CachedIsRepoErrors(string knownETag);

        /// <summary>
        /// Checks to see if any repositories on the RRC have fallen into an error state during runtime.
        /// </summary>
        /// <returns>
        /// A boolean respresenting if any repository lists are not null.
        /// </returns>
        System.Threading.Tasks.Task<CachedResponse<bool>> StartCachedIsRepoErrors(string knownETag);

        /// <summary>
        /// Returns existing Directories in which RRC failed to read its repository configured.
        /// </summary>
        /// <returns> A <see cref="RepositoriesUpdateDirectories"/> </returns>
        RepositoriesUpdateDirectories GetFailedDirectories();

        /// <summary>
        /// Returns existing Directories in which RRC failed to read its repository configured.
        /// </summary>
        /// <returns> A <see cref="RepositoriesUpdateDirectories"/> </returns>
        System.Threading.Tasks.Task<RepositoriesUpdateDirectories> StartGetFailedDirectories();

        /// <summary>
        /// Returns existing Directories in which RRC failed to read its repository configured.
        /// </summary>
        /// <returns> A <see cref="RepositoriesUpdateDirectories"/> </returns>
        CachedResponse<RepositoriesUpdateDirectories> CachedGetFailedDirectories(string knownETag);

        /// <summary>
        /// Returns existing Directories in which RRC failed to read its repository configured.
        /// </summary>
        /// <returns> A <see cref="RepositoriesUpdateDirectories"/> </returns>
        System.Threading.Tasks.Task<CachedResponse<RepositoriesUpdateDirectories>> StartCachedGetFailedDirectories(string knownETag);

        /// <summary>
        /// Validates the existence of the directory path
        /// Specifies credentials if necessary.
        /// </summary>
        bool ValidateDirectoryPath(RepositoryDirectory directory);

        /// <summary>
        /// Validates the existence of the directory path
        /// Specifies credentials if necessary.
        /// </summary>
        /// <returns> A <see cref="bool"/> </returns>
        System.Threading.Tasks.Task<bool> StartValidateDirectoryPath(RepositoryDirectory directory);

        /// <summary>
        /// Updates RRC repositories directories.
        /// </summary>
        void UpdateRepositoriesDirectories(RepositoriesUpdateDirectories directories);

        /// <summary>
        /// Updates RRC repositories directories.
        /// </summary>
        /// <returns> A <see cref="Task"/>.</returns>
        System.Threading.Tasks.Task StartUpdateRepositoriesDirectories(RepositoriesUpdateDirectories directories);

        /// <summary>
        /// Starts a job for checking the integrity of the given repository.
        /// </summary>
        /// <param name="checkRequest">The request to check the integrity for a repository.</param>
        void CheckRepositoryIntegrity(CheckRepositoryIntegrityJobRequest checkRequest);

        /// <summary>
        /// Starts a job for checking the integrity of the given repository.
        /// </summary>
        /// <param name="checkRequest">The request to check the integrity for a repository.</param>
        System.Threading.Tasks.Task StartCheckRepositoryIntegrity(CheckRepositoryIntegrityJobRequest checkRequest);

        /// <summary>
        /// Verifies network credentials.
        /// </summary>
        /// <param name="filesSpecification">The repository files specification.</param>
        void VerifyNetworkCredentials(RepositoryFilesSpecification filesSpecification);

        /// <summary>
        /// Verifies network credentials.
        /// </summary>
        /// <param name="filesSpecification">The repository files specification.</param>
        System.Threading.Tasks.Task StartVerifyNetworkCredentials(RepositoryFilesSpecification filesSpecification);

        /// <summary>
        /// Sets the file specification for the repository.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="repositoryFileId">The repository file id.</param>
        /// <param name="spec">The repository file specification.</param>
        /// <returns></returns>
        void SetRepositoryFileSpecification(string repositoryId, string repositoryFileId, RepositoryFileSpecification spec);

        /// <summary>
        /// Sets the file specification for the repository.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="repositoryFileId">The repository file id.</param>
        /// <param name="spec">The repository file specification.</param>
        /// <returns></returns>
        System.Threading.Tasks.Task StartSetRepositoryFileSpecification(string repositoryId, string repositoryFileId, RepositoryFileSpecification spec);

        /// <summary>
        /// Fixes the repository file specification path.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="repositoryFileId">The repository file id.</param>
        /// <param name="spec">The repository file specification.</param>
        void FixRepositoryPath(string repositoryId, string repositoryFileId, RepositoryFileSpecification spec);

        /// <summary>
        /// Fixes the repository file specification path.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="repositoryFileId">The repository file id.</param>
        /// <param name="spec">The repository file specification.</param>
        System.Threading.Tasks.Task StartFixRepositoryPath(string repositoryId, string repositoryFileId, RepositoryFileSpecification spec);

        /// <summary>
        /// Check the repository.
        /// </summary>
        /// <param name="checkRequest">The check request object.</param>
        void CheckRepository(CheckRepositoryRequest checkRequest);

        /// <summary>
        /// Check the repository.
        /// </summary>
        /// <param name="checkRequest">The request to check the integrity for a repository.</param>
        /// <returns></returns>
        System.Threading.Tasks.Task StartCheckRepository(CheckRepositoryRequest checkRequest);

        /// <summary>
        /// Sets caching policy for the repository.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="cachingPolicies">The caching policy values.</param>
        void UpdateWriteCachePolicy(string repositoryId, RepositoryUpdateWriteCachingPolicies cachingPolicies);

        /// <summary>
        /// Sets caching policy for the repository.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <param name="cachingPolicies">The caching policy values.</param>
        /// <returns></returns>
        System.Threading.Tasks.Task StartUpdateWriteCachePolicy(string repositoryId, RepositoryUpdateWriteCachingPolicies cachingPolicies);

        /// <summary>
        /// Verifies the file specifications.
        /// </summary>
        /// <param name="filesSpecification">The repository files specification.</param>
        /// <returns></returns>
        void VerifyFileSpecifications(RepositoryFilesSpecification filesSpecification);

        /// <summary>
        /// Verifies the file specifications.
        /// </summary>
        /// <param name="filesSpecification">The repository files specification.</param>
        /// <returns></returns>
        System.Threading.Tasks.Task StartVerifyFileSpecifications(RepositoryFilesSpecification filesSpecification);

        /// <summary>
        /// Verifies the updated file specifications to be used on update repository path (FixRepositoryPath)
        /// It considers the provided path and credentials in the repository specifications files but uses the existing credentials assigned when the repository was originally created.
        /// </summary>
        /// <param name="filesSpecification">The repository files specification.</param>
        /// <returns></returns>
        void VerifyFileSpecificationsForFixPath(RepositoryFilesSpecification filesSpecification);

        /// <summary>
        /// Verifies the file specifications.
        /// </summary>
        /// <param name="filesSpecification">The repository files specification.</param>
        /// <returns></returns>
        System.Threading.Tasks.Task StartVerifyFileSpecificationsForFixPath(RepositoryFilesSpecification filesSpecification);

        /// <summary>
        /// Verifies repository files 
        /// </summary>
        /// <param name="repositoryId"></param>
        void VerifyPaths(string repositoryId);

        /// <summary>
        /// Verifies repository files
        /// </summary>
        /// <param name="repositoryId"></param>
        /// <returns></returns>
        System.Threading.Tasks.Task StartVerifyPaths(string repositoryId);

        /// <summary>
        /// Determines whether RRC has mounted the repository.
        /// </summary>
        /// <param name="repositoryId">The repository id to check.</param>
        /// <returns></returns>
        bool IsRepositoryMounted(string repositoryId);

        /// <summary>
        /// Determines whether RRC has mounted the repository.
        /// </summary>
        /// <param name="repositoryId">The repository id to check.</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<bool> StartIsRepositoryMounted(string repositoryId);

        /// <summary>
        /// Applies the default deduplication cache configuration to the current RRC server.
        /// It will be called once when a RRC server setups.
        /// </summary>
        void ApplyDefaultDeduplicationCacheConfiguration();

        /// <summary>
        /// Applies the default deduplication cache configuration to the current RRC server.
        /// It will be called once when a RRC server setups.
        /// </summary>
        /// <returns></returns>
        System.Threading.Tasks.Task StartApplyDefaultDeduplicationCacheConfiguration();

        /// <summary>
        /// Gets the free disk space for the target path.
        /// - Uses the total available free space in bytes - FreeBytesAvailable if no capacity limit is set. (see MSDN)
        /// - Takes the defined maximum disk usage in account if a capacity limit is set (using local file system only).
        /// - Uses the lesser of FreeBytesAvailable and the defined maximum disk space minus the used disk space of the volume.
        /// </summary>
        /// <param name="freeSpaceRequest">The free space request containing target path and local file source volume name.</param>
        /// <returns></returns>
        ulong GetFreeDiskSpace(FreeSpaceRequest freeSpaceRequest);

        /// <summary>
        /// Gets the free disk space for the target path.
        /// - Uses the total available free space in bytes - FreeBytesAvailable if no capacity limit is set. (see MSDN)
        /// - Takes the defined maximum disk usage in account if a capacity limit is set (using local file system only).
        /// - Uses the lesser of FreeBytesAvailable and the defined maximum disk space minus the used disk space of the volume.
        /// </summary>
        /// <param name="freeSpaceRequest">The free space request containing target path and local file source volume name.</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<ulong> StartGetFreeDiskSpace(FreeSpaceRequest freeSpaceRequest);

        /// <summary>
        /// Initializes the repository specification based on the selected file path.
        /// </summary>
        /// <param name="path">The file path that was selected for storage.</param>
        /// <returns></returns>
        RepositoryFileSpecification InitializeSpecificationForStorage(string path);

        /// <summary>
        /// Initializes the repository specification based on the selected file path.
        /// </summary>
        /// <param name="path">The file path that was selected for storage.</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<RepositoryFileSpecification> StartInitializeSpecificationForStorage(string path);

        /// <summary>
        /// Initializes the repository specification based on the selected file path.
        /// </summary>
        /// <param name="path">The file path that was selected for storage.</param>
        /// <returns></returns>
        CachedResponse<RepositoryFileSpecification> CachedInitializeSpecificationForStorage(string path, string knownETag);

        /// <summary>
        /// Initializes the repository specification based on the selected file path.
        /// </summary>
        /// <param name="path">The file path that was selected for storage.</param>
        /// <returns></returns>
        System.Threading.Tasks.Task<CachedResponse<RepositoryFileSpecification>> StartCachedInitializeSpecificationForStorage(string path, string knownETag);

        /// <summary>
        /// Gets the RepositoryCacheInfo for the specified repository
        /// </summary>
        /// <param name="repositoryId"></param>
        /// <returns></returns>
        RepositoryCacheInfo GetRepositoryCacheInfo(string repositoryId);

        /// <summary>
        /// Gets the RepositoryCacheInfo for the specified repository
        /// </summary>
        /// <param name="repositoryId"></param>
        /// <returns></returns>
        System.Threading.Tasks.Task<RepositoryCacheInfo> StartGetRepositoryCacheInfo(string repositoryId);

        /// <summary>
        /// Gets the Repository cache info for all repositories on the server
        /// </summary>
        /// <returns></returns>
        RepositoryCacheInfoCollection GetRepositoriesCacheInfo();

        /// <summary>
        /// Gets the Repository cache info for all repositories on the server
        /// </summary>
        /// <returns></returns>
        System.Threading.Tasks.Task<RepositoryCacheInfoCollection> StartGetRepositoriesCacheInfo();

        /// <summary>
        /// Sets cache settings for a write cache repository.
        /// </summary>
        /// <param name="repositoryId"></param>
        /// <param name="repositoryCacheParameters"></param>
        void SetRepositoryCacheParameters(string repositoryId, RepositoryCacheParameters repositoryCacheParameters);

        /// <summary>
        /// Sets cache settings for a write cache repository.
        /// </summary>
        /// <param name="repositoryId"></param>
        /// <param name="repositoryCacheParameters"></param>
        System.Threading.Tasks.Task StartSetRepositoryCacheParameters(string repositoryId, RepositoryCacheParameters repositoryCacheParameters);

        /// <summary>
        /// Starts an optimization job for a repository.
        /// </summary>
        /// <param name="request">The optimization job request parameters.</param>
        void StartRepositoryOptimizationJob(Contracts.RecoveryPoints.RepositoryOptimizationJobRequest request);

        /// <summary>
        /// Starts an optimization job for a repository.
        /// </summary>
        /// <param name="request">The optimization job request parameters.</param>
        /// <returns>A task.</returns>
        System.Threading.Tasks.Task StartStartRepositoryOptimizationJob(Contracts.RecoveryPoints.RepositoryOptimizationJobRequest request);

        /// <summary>
        /// Interrupts an optimization job for a repository. Used when a job is stuck in <see cref="RepositoryStatus.Optimizing"/>.
        /// </summary>
        /// <param name="repositoryId">The repository id to interrupt.</param>
        void InterruptRepositoryOptimizationJob(string repositoryId);
        
        /// <summary>
        /// Interrupts an optimization job for a repository. Used when a job is stuck in <see cref="RepositoryStatus.Optimizing"/>.
        /// </summary>
        /// <param name="repositoryId">The repository id to interrupt.</param>
        /// <returns>A task.</returns>
        System.Threading.Tasks.Task StartInterruptRepositoryOptimizationJob(string repositoryId);

        /// <summary>
        /// Sets the repository's frozen state.
        /// </summary>
        /// <param name="repositoryId">The repository id to check.</param>
        /// <param name="value">A string representing the boolean value (to enable backward compatibility on how the value is returned).</param>
        void SetRepositoryFrozen(string repositoryId, string value);

        /// <summary>
        /// Sets the repository's frozen state.
        /// </summary>
        /// <param name="repositoryId">The repository id to check.</param>
        /// <param name="value">A string representing the boolean value (to enable backward compatibility on how the value is returned).</param>
        /// <returns>A task.</returns>
        System.Threading.Tasks.Task StartSetRepositoryFrozen(string repositoryId, string value);

        /// <summary>
        /// Gets the repository's frozen state.
        /// </summary>
        /// <param name="repositoryId">The repository id to check.</param>
        /// <returns>The frozen state.</returns>
        bool IsRepositoryFrozen(string repositoryId);

        /// <summary>
        /// Gets the repository's frozen state.
        /// </summary>
        /// <param name="repositoryId">The repository id to check.</param>
        /// <returns>A task returning the frozen state.</returns>
        System.Threading.Tasks.Task<bool> StartIsRepositoryFrozen(string repositoryId);

        /// <summary>
        /// Gets the repository's frozen state.
        /// </summary>
        /// <param name="repositoryId">The repository id to check.</param>
        /// <returns>The frozen state.</returns>
        CachedResponse<bool> CachedIsRepositoryFrozen(string repositoryId, string knownETag);

        /// <summary>
        /// Gets the repository's frozen state.
        /// </summary>
        /// <param name="repositoryId">The repository id to check.</param>
        /// <returns>A task returning the frozen state.</returns>
        System.Threading.Tasks.Task<CachedResponse<bool>> StartCachedIsRepositoryFrozen(string repositoryId, string knownETag);

        /// <summary>
        /// Gets the allocated size of all capacity limited repositories.
        /// </summary>
        /// <returns>A size in bytes.</returns>
        ulong GetTotalSizeOfAllCapacityLimitedRepositories();

        /// <summary>
        /// Gets the allocated size of all capacity limited repositories.
        /// </summary>
        /// <returns>Returns the total size in bytes (via returned task)</returns>
        System.Threading.Tasks.Task<ulong> StartGetTotalSizeOfAllCapacityLimitedRepositories();

        /// <summary>
        /// Gets the allocated size of all capacity limited repositories.
        /// </summary>
        /// <returns>A size in bytes.</returns>
        CachedResponse<ulong> CachedGetTotalSizeOfAllCapacityLimitedRepositories(string knownETag);

        /// <summary>
        /// Gets the allocated size of all capacity limited repositories.
        /// </summary>
        /// <returns>Returns the total size in bytes (via returned task)</returns>
        System.Threading.Tasks.Task<CachedResponse<ulong>> StartCachedGetTotalSizeOfAllCapacityLimitedRepositories(string knownETag);

        /// <summary>
        /// Starts a job for resizing the dedupe cache for a NAS repository.
        /// </summary>
        /// <param name="request">The resize dedupe cache job request.</param>
        /// <returns>The job id.</returns>
        Guid StartResizingNasRepositoryDedupeCache(ResizeDedupeCacheJobRequest request);

        /// <summary>
        /// Starts a job for resizing the dedupe cache for a NAS repository.
        /// </summary>
        /// <param name="request">The resize dedupe cache job request.</param>
        /// <returns>A task returning the job id.</returns>
        System.Threading.Tasks.Task<Guid> StartStartResizingNasRepositoryDedupeCache(ResizeDedupeCacheJobRequest request);
    }
}
