using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Core.Contracts.CoreConfigurationBackupRestore;
using Replay.Core.Contracts.DedupeVolumeManager.Jobs;
using Replay.Core.Contracts.DeferredDelete;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.Repositories.Caching;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// The prefix "reposManagement/" is joined with each UriTemplate below to form the route, so
    /// changing it moves every operation's address at once. The old namespace is kept so existing
    /// clients still match the contract's message names.
    /// </summary>
    [ManagementService("reposManagement/")]
    [ServiceContract(Namespace = Definitions.NamespaceOld)]
    [Description("This interface allows working with repositories. Through this interface, the configuration of the repository service can be retrieved and set. In addition, repositories can be created, checked, and deleted as well as various operations on existing repositories via this interface.")]
    public interface IRepositoryManagement
    {
        /// <summary>
        ///     Retrieves the configuration of the repository service.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "config")]
        [Description("Retrieves the current configuration of the repository service")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryServiceConfiguration GetConfiguration();

        /// <summary>
        ///     Sets the configuration of the repository service.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "config")]
        [Description("Sets the configuration of the repository service")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void SetConfiguration(RepositoryServiceConfiguration configuration);

        /// <summary>
        ///     Creates a new repository.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "repositories")]
        [Description("Creates a new repository. This method is obsolete and should not be used except for backward compatibility")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void Create(NewRepository newRepository);

        /// <summary>
        ///     Creates a new repository.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "repositories/create")]
        [Description("Creates a new repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        Guid CreateRepository(NewRepository newRepository);

        /// <summary>
        ///     Creates a new NAS repository.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "repositories/createnas")]
        [Description("Creates a new NAS repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        Guid CreateNasRepository(NewNasRepository newNasRepository);

        /// <summary>
        ///     Load existent repositories from the list
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/addexistentbyconfigurations")]
        [Description("Loads one or several existing repositories")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void AddExistentByConfigurations(RepositoryConfigurations configurations);

        /// <summary>
        ///     Load existent repositories by guid list
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/addexistentwithids")]
        [Description("Load existent repositories by guid list")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void AddExistentWithIds(AddRepositoriesDirectory directory);

        /// <summary>
        ///     Show the list of existent repositories.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/getexistent")]
        [Description("Shows the list of the existent repositories described by the configuration file at the specified directory.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryConfigurations GetExistent(RepositoryDirectory directory);

        /// <summary>
        ///     Gets a list of all repositories, including configuration and status
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositories")]
        [Obsolete("This method is obsolete and is only here for compatibility. It will be removed in a future release. Please use the GetAllRepositories instead.", true)]
        [Description("Gets a list of all repositories, including configuration and status")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryInfoCollection GetRepositories();

        /// <summary>
        ///     Gets a list of all repositories, including configuration and status
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositoriesAll")]
        [Description("Gets a list of all repositories, including configuration and status")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryInfoCollection GetAllRepositories();

        /// <summary>
        ///     Gets a list of all Dvm repositories only, including configuration and status
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/DvmRepositories")]
        [Description("Gets a list of Dvm repositories only, including configuration and status")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryInfoCollection GetDvmRepositories();

        /// <summary>
        ///     Gets a list of all ReplicationOnly Dvm repositories only, including configuration and status
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/replicationOnlyDvmRepositories")]
        [Description("Gets a list of replication-only Dvm repositories, including configuration and status")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryInfoCollection GetReplicationOnlyDvmRepositories();

        /// <summary>
        ///     Gets a list of all purpose Dvm repositories only, including configuration and status
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/allPurposeDvmRepositories")]
        [Description("Gets a list of all purpose Dvm repositories, including configuration and status but excluding replication-only repositories")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryInfoCollection GetAllPurposeDvmRepositories();

        /// <summary>
        ///     Gets a list of all repositories, including configuration and status
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositorySummaries")]
        [Description("Gets a list of all repositories, including configuration and status")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        [global::ServiceHost.InMemoryHosting.AsyncCachedExecution.AsyncCached]
        RepositorySummaryInfoCollection GetRepositorySummaries();

        /// <summary>
        ///     Gets a list of all repositories, including configuration and status
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositorySummariesDvm")]
        [Description("Gets a list of DVM repositories, including configuration and status")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositorySummaryInfoCollection GetDvmRepositorySummaries();

        /// <summary>
        ///     Gets a list of all QoreStor (Tiering and Phantom) repositories, including configuration and status
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositorySummariesO3E")]
        [Description("Gets a list of QoreStor (Tiering and Phantom) repositories, including configuration and status")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        [global::ServiceHost.InMemoryHosting.AsyncCachedExecution.AsyncCached]
        RepositorySummaryInfoCollection GetO3EAndPhantomRepositorySummaries();

        /// <summary>
        ///     Gets the configuration and status information for a repository.
        /// </summary>
        /// <param name="id">string containing the Id (Guid) of the repository</param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/{id}/id")]
        [Description("Gets the configuration and status information for a repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryInfo GetRepositoryById(string id);

        /// <summary>
        ///     Gets a list of extendend info for all repositories.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/extendedInfos")]
        [Description("Gets the extended info per a repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryExtendedSummaryCollection GetRepositoriesExtendedInfo();

        /// <summary>
        ///     Gets deferred delete statistics for a repository.
        /// </summary>
        /// <param name="id">string containing the Id (Guid) of the repository</param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/{id}/deferredDelete")]
        [Description("Gets deferred delete statistics for a repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        DeferredDeleteStatistics GetRepositoryDeferredDeleteStatisticsById(string id);

        /// <summary>
        ///     Apply a new specification to a repository.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "repositories/updateRepositorySpecification")]
        [Description("Applies a new specification to a repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void UpdateRepositorySpecification(RepositorySpecificationUpdate repositorySpecification);

        /// <summary>
        ///     Gets the list of uses of a given repository. This method retrieves the all the uses of the repository whether
        ///     they are from the local machine or from any remote agent or machine.
        /// </summary>
        /// <param name="id">string containing the Id (Guid) of the repository</param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/{id}/usage")]
        [Description("Gets the current uses of a specified repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryUsageCollection GetRepositoryUsage(string id);

        /// <summary>
        ///     Starts delete repository job and clean all data therein
        /// </summary>
        /// <param name="repositoryId">Repository identifier</param>
        /// <returns>Delete repository job identifier</returns>
        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "repositories/{repositoryId}")]
        [Description("Starts delete repository job and clean all data therein")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        Guid DeleteRepository(string repositoryId);

        /// <summary>
        ///     Formats the repository.
        /// </summary>
        /// <param name="repositoryId">Repository identifier</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/{repositoryId}/format")]
        [Description("Reformats the repository, deleting any existing recovery points")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void ReformatRepository(string repositoryId);

        /// <summary>
        ///     Renames a repository.
        /// </summary>
        /// <param name="repositoryId">The repository identifier</param>
        /// <param name="newReposName">The new name of the repository. Pass URIEncoded name to avoid parsing errors</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/{repositoryId}/{newReposName}/rename")]
        [Description("Renames a repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void RenameRepository(string repositoryId, string newReposName);

        /// <summary>
        ///     Appends and mounts additional files to a live repository.
        /// </summary>
        /// <param name="repositoryId">Repository identifier</param>
        /// <param name="files">Specification of the additional files</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/{repositoryId}/append")]
        [Description("Appends and mounts additional files to a live repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void AppendRepositoryFiles(string repositoryId, RepositoryFilesSpecification files);

        /// <summary>
        ///     Gets the configuration and status information for a repository file.
        ///     Repositories contain files with Data, Index, Deduplication_Index, Dedupe_Cache and Metadata.
        /// </summary>
        /// <param name="repositoryId">string containing the Id (Guid) of the repository</param>
        /// <param name="fileId">string containing the Id (Guid) of the repository file</param>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/{repositoryId}/files/{fileId}")]
        [Description("Gets the configuration and status information for a repository file")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryFileInfo GetRepositoryFile(string repositoryId, string fileId);

        /// <summary>
        ///     Check if there any repository with errors
        /// </summary>
        /// <returns> True, if at least one repository contains error </returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/isRepoErrors")]
        [Description("Checks if there any repository with errors. Returns true if at least one repository contains error(s)")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        bool IsRepoErrors();

        /// <summary>
        ///     Returns the collection repositories directories' paths that are not valid.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/failedDirectories")]
        [Description("Gets repositories directories' paths that do not pass validation")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoriesUpdateDirectories GetFailedDirectories();

        /// <summary>
        /// Perform validation of specified path of the repository directory.
        /// </summary>
        /// <param name="directory">path of repository directory.</param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/validateDirectoryPath")]
        [Description("Perform validation of specified path of the repository directory")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        bool ValidateDirectoryPath(RepositoryDirectory directory);

        /// <summary>
        ///     Updates specified directories for repository.
        /// </summary>
        /// <param name="directories">Directories for update.</param>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "repositories/updateDirectories")]
        [Description("Updates directories for repositories")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void UpdateRepositoriesDirectories(RepositoriesUpdateDirectories directories);

        /// <summary>
        /// Check repository integrity, specified by request.
        /// </summary>
        /// <param name="checkRequest">CheckRepositoryIntegrityJobRequest instance</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/checkRepositoryIntegrity")]
        [Description("Checks the repository integrity.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void CheckRepositoryIntegrity(CheckRepositoryIntegrityJobRequest checkRequest);

        /// <summary>
        ///     Verifies network credentials for specified network paths
        /// </summary>
        /// <param name="filesSpecification"></param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/verifyNetworkCredentials")]
        [Description("Verifies network credentials for specified paths")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void VerifyNetworkCredentials(RepositoryFilesSpecification filesSpecification);

        /// <summary>
        ///     Updates a repository file specification
        /// </summary>
        /// <param name="repositoryId"></param>
        /// <param name="repositoryFileId"></param>
        /// <param name="spec"></param>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "repositories/{repositoryId}/file/{repositoryFileId}")]
        [Description("Updates a repository file specification")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void SetRepositoryFileSpecification(string repositoryId,
                                            string repositoryFileId,
                                            RepositoryFileSpecification spec);

        /// <summary>
        /// Fixes repository path
        /// </summary>
        /// <param name="repositoryId">repository id</param>
        /// <param name="repositoryFileId">faulted file id</param>
        /// <param name="spec">new file specification</param>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "repositories/fixPath/{repositoryId}/file/{repositoryFileId}")]
        [Description("Fixes repository path")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void FixRepositoryPath(string repositoryId, string repositoryFileId, RepositoryFileSpecification spec);

        /// <summary>
        ///     Check repository, specified by request.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/check")]
        [Description("Checks a repository.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void CheckRepository(CheckRepositoryRequest checkRequest);

        /// <summary>
        ///     Updates files write caching policies.
        /// </summary>
        /// <param name="repositoryId">Repository ID</param>
        /// <param name="cachingPolicies">Files write caching policies</param>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "repositories/{repositoryId}/writePolicy")]
        [Description("Updates files write caching policies")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void UpdateWriteCachePolicy(string repositoryId, RepositoryUpdateWriteCachingPolicies cachingPolicies);

        /// <summary>
        /// Unlike the fix-path variant below, this check also requires enough free space, so it
        /// suits new or appended files rather than relocating files that already hold data.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/verifyFileSpecifications")]
        [Description("Verifies paths and free space on the specified devices")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void VerifyFileSpecifications(RepositoryFilesSpecification filesSpecification);

        /// <summary>
        /// Free space is not checked because the files being relocated already exist with their
        /// data. Requiring room for them again would wrongly reject a path that already holds the
        /// repository.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/verifyFileSpecificationsForFixPath")]
        [Description("Verifies paths without validating free space on the specified devices")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void VerifyFileSpecificationsForFixPath(RepositoryFilesSpecification filesSpecification);

        /// <summary>
        /// Verify all the repository file paths are reachable
        /// </summary>
        /// <param name="repositoryId"></param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/{repositoryId}/verifyPaths")]
        [Description("Verify paths are reachable for a given repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void VerifyPaths(string repositoryId);

        /// <summary>
        /// Verify all the repository file paths are Mounted
        /// </summary>
        /// <param name="repositoryId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/{repositoryId}/isRepositoryMounted")]
        [Description("Verify paths are reachable for a given repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        bool IsRepositoryMounted(string repositoryId);

        /// <summary>
        ///     Create default deduplication cache configuration
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "defaults")]
        [Description("Create default deduplication cache configuration")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void ApplyDefaultDeduplicationCacheConfiguration();

        /// <summary>
        ///     Gets amount of free space on disk
        /// </summary>
        /// <param name="freeSpaceRequest">Free space request.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "getFreeDiskSpace")]
        [Description("Gets the free space in the directory or UNC share")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        ulong GetFreeDiskSpace(FreeSpaceRequest freeSpaceRequest);

        /// <summary>
        ///     Reads physical sector size of specified storage and determines valid specification for it.
        /// </summary>
        /// <param name="path">Storage path.</param>
        /// <returns>File specification with valid cluster properties set</returns>
        [OperationContract]
        [WebGet(UriTemplate = "initializeSpecificationForStorage/{path}")]
        [Description("Reads physical sector size of specified storage and determines valid specification for it")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryFileSpecification InitializeSpecificationForStorage(string path);

        /// <summary>
        /// Gets repository cache info
        /// </summary>
        /// <param name="repositoryId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/{repositoryId}/getRepositoryCacheInfo")]
        [Description("Gets the repository cache info")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryCacheInfo GetRepositoryCacheInfo(string repositoryId);

        /// <summary>
        /// Gets all repositories cache info
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/getRepositoriesCacheInfo")]
        [Description("Gets all repositories cache info")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        RepositoryCacheInfoCollection GetRepositoriesCacheInfo();

        /// <summary>
        /// Updates a repository cache parameters
        /// </summary>
        /// <param name="repositoryId"></param>
        /// <param name="repositoryCacheParameters"></param>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "repositories/{repositoryId}/setRepositoryCacheParameters")]
        [Description("Updates a repository cache parameters")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void SetRepositoryCacheParameters(string repositoryId,
                                          RepositoryCacheParameters repositoryCacheParameters);

        /// <summary>
        ///     Start repository optimization job.
        /// </summary>
        /// <param name="request">Request.</param>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "repositories/optimization")]
        [Description("Starts optimization job for given DVM repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void StartRepositoryOptimizationJob(RepositoryOptimizationJobRequest request);

        /// <summary>
        ///     Interrupt repository optimization job.
        /// </summary>
        /// <param name="repositoryId">Repository ID.</param>
        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "repositories/{repositoryId}/optimization")]
        [Description("Interrupts (not canceles) optimization job for given DVM repository")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void InterruptRepositoryOptimizationJob(string repositoryId);

        /// <summary>
        /// The value comes in as a URI segment string, not a bool, because UriTemplate path
        /// variables bind only to strings. Its parsing happens in the implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "repositories/{repositoryId}/frozen/{value}")]
        [Description("Change the repository status to frozen")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void SetRepositoryFrozen(string repositoryId, string value);

        /// <summary>
        /// This pairs with SetRepositoryFrozen, reading the same state through a GET on the route
        /// without the value segment.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/{repositoryId}/frozen")]
        [Description("Get the repository frozen status")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        bool IsRepositoryFrozen(string repositoryId);

        /// <summary>
        /// The result is a ulong so that summed repository sizes past the Int64 range cannot
        /// overflow.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/totalSizeOfAllCapacityLimitedRepositories")]
        [Description("Returns the combined size of all repositories that are impacted by the license capacity restriction")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        ulong GetTotalSizeOfAllCapacityLimitedRepositories();

        /// <summary>
        /// Starts resizing of Nas repository dedupe cache job.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>Resizing repository cache job ID</returns>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "repositories/resizededupecache")]
        [Description("Resizes Azure repository deduplication cache")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        Guid StartResizingNasRepositoryDedupeCache(ResizeDedupeCacheJobRequest request);
    }
}
