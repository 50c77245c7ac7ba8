using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.CoreConfigurationBackupRestore;
using Replay.Core.Contracts.DedupeVolumeManager.Jobs;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// Represents an interface for repository service
	/// </summary>
	public interface IDvmRepositoryService : IConfigurableService<RepositoryServiceConfiguration>, IBackupableService, IDeferredInitializationService, IRepositoryService
	{
		/// <summary>
		/// Raised when the service is completely initialized
		/// </summary>
		event Action Initialized;

		/// <summary>
		/// True iff the service has been initialized
		/// </summary>
		bool IsInitialized { get; }

		/// <summary>
		/// List of repository directories supposed to store existed and restored repositories/configurations but are unavailable or aren`t solid enough
		/// </summary>
		Collection<RepositoryDirectory> FailedDirectories { get; }

		/// <summary>
		/// Create a new repository
		/// </summary>
		/// <param name="spec">Repo specifications</param>
		/// <param name="fileSpecifications">Additional repository file specifications</param>
		/// <returns>Metadata of the newly created repository</returns>
		IDvmRepository CreateNewRepository(RepositorySpecification spec, ICollection<RepositoryFileSpecification> fileSpecifications);

		/// <summary>
		/// Create a new repository with specified dedupe cache location
		/// </summary>
		/// <param name="newNasRepository">Parameters</param>
		/// <returns>Repository</returns>
		IDvmRepository CreateNewNasRepository(NewNasRepository newNasRepository);

		/// <summary>
		/// Add existent repositories to collection of already created repositories.
		/// </summary>
		/// <param name="repositoryConfigurations"></param>
		void AddExistentRepositories(RepositoryConfigurations repositoryConfigurations);

		/// <summary>
		/// Verifies specified directory for existant repositories configuration files.
		/// </summary>
		/// <param name="configurationSourceDirectory">Directory to search for existant configuration files.</param>
		/// <returns>Configuration collection</returns>
		RepositoryConfigurations GetExistentRepositories(RepositoryDirectory configurationSourceDirectory);

		/// <summary>
		/// Append new file spec(s). This returns only after all the associated space is saved!
		/// </summary>
		/// <param name="repo">Repository to append to</param>
		/// <param name="fileSpecifications">Files to append</param>
		void AppendFiles(IDvmRepository repo, ICollection<RepositoryFileSpecification> fileSpecifications);

		/// <summary>
		/// Delete the specified repository.
		/// </summary>
		/// <param name="repository">Repository to delete</param>
		void DeleteRepository(IDvmRepository repository);

		/// <summary>
		/// Set the file spec.
		/// </summary>
		/// <param name="repositoryFileId">Id to get the file for</param>
		/// <param name="spec">Specification to set</param>
		///             /// <param name="validateFreeSpace">validate free space.</param>
		void SetRepositoryFileSpecification(Guid repositoryFileId, RepositoryFileSpecification spec, bool validateFreeSpace = true);

		/// <summary>
		/// Verifies repository file spec list. (Checks paths and free space)
		/// </summary>
		/// <param name="filesSpecification">File spec list</param>
		/// <param name="validateFreeSpace">validate free space.</param>
		void VerifyFileSpecifications(RepositoryFilesSpecification filesSpecification, bool validateFreeSpace = true);

		/// <summary>
		/// Verifies repository file spec list credentials. (Checks paths and free space)
		/// </summary>
		/// <param name="filesSpecification">File spec list</param>
		void VerifyNetworkCredentials(RepositoryFilesSpecification filesSpecification);

		/// <summary>
		/// Verifies directory credentials. (Checks paths and free space)
		/// </summary>
		/// <param name="path">File spec list</param>
		/// <param name="credentials">File spec list credentials</param>
		void VerifyNetworkCredentials(string path, BaseCredentials credentials);

		/// <summary>
		/// Reads repositories from backup location specified.
		/// </summary>
		/// <param name="configurationBackupLocation">Backup location.</param>
		/// <returns>Repository configuration</returns>
		ValidationRepositoryDirectory ReadRepositoriesFromBackupLocation(ConfigurationBackupLocation configurationBackupLocation);

		/// <summary>
		/// Writes repository configuration
		/// </summary>
		void WriteRepositoriesConfiguration();

		/// <summary>
		/// Reads repository configuration from persistent storage
		/// </summary>
		/// <param name="repositoryDirectory">Directory of repository to process</param>
		/// <returns>Repository configuration</returns>
		IEnumerable<RepositoryConfigurationInternal> ReadRepositoriesConfiguration(RepositoryDirectory repositoryDirectory);

		/// <summary>
		/// Validate enabled deduplication cache configuration
		/// </summary>
		/// <param name="configuration">Repository service configuration</param>
		void ValidateDedupeCacheConfiguration(RepositoryServiceConfiguration configuration);

		/// <summary>
		/// Restores deduplication cache as per the default configuration
		/// </summary>
		void RestoreDedupeCacheDefaultConfiguration();

		/// <summary>
		/// Updates repository specification.
		/// </summary>
		/// <param name="updatedSpecification">Specification to update repository with</param>
		void UpdateRepositorySpecification(RepositorySpecificationUpdate updatedSpecification);

		/// <summary>
		/// Whether there are repositories that were not loaded erroneously
		/// </summary>
		/// <returns></returns>
		bool HasErroneousRepositories();

		/// <summary>
		/// Checks whether the repository directory path is valid.
		/// </summary>
		/// <param name="directory">Directory to check</param>
		/// <param name="mapUncPath">Flag indicating whether UNC path should be processed</param>
		/// <param name="throwException">Flag indicating whether exception should be rase in case of error</param>
		/// <returns></returns>
		bool IsDirectoryForRepositoryValid(RepositoryDirectory directory, bool mapUncPath = false, bool throwException = false);

		/// <summary>
		/// Returns configured repositories which path is not valid.
		/// </summary>
		/// <param name="directories">Directories to check</param>
		/// <returns></returns>
		IEnumerable<RepositoryDirectory> GetDirectoriesWithInvalidPaths(IEnumerable<RepositoryDirectory> directories);

		/// <summary>
		/// Updates the specified repository paths.
		/// </summary>
		/// <param name="directories">Directories to verify and update if needed</param>
		/// <param name="forceIfInvalidPath">Whether to force update if the repository path is invalid</param>
		void UpdateRepositoriesDirectoriesPaths(Collection<RepositoryDirectory> directories, bool forceIfInvalidPath);

		/// <summary>
		/// Returns repository free disk space
		/// </summary>
		/// <param name="path">Repository path</param>
		/// <param name="credentials">Repository credentials</param>
		/// <returns></returns>
		ulong GetFreeDiskSpace(string path, BaseCredentials credentials);

		/// <summary>
		/// Initializes file specification for the specific storage.
		/// </summary>
		/// <param name="path">Parameters for creating repository file</param>
		/// <returns>Repository file specification</returns>
		RepositoryFileSpecification InitializeSpecificationForStorage(string path);

		/// <summary>
		/// Consistency check for repository files
		/// </summary>
		/// <param name="repoId"></param>
		void CheckRepositoryFiles(Guid repoId);

		/// <summary>
		/// Restores migration jobs for nas repositories
		/// </summary>
		/// <returns></returns>
		System.Threading.Tasks.Task StartMaintainingRepositories();

		/// <summary>
		/// Gets repository configurations.
		/// </summary>
		/// <returns>Dictionary key - repository id, value - repo configuraion internal</returns>
		IDictionary<string, RepositoryConfiguration> GetRepositoryConfigurations();

		/// <summary>
		/// Sets or clears the frozen status of the given repository depending on value.
		/// </summary>
		void SetRepositoryStatusFrozen(IDvmRepository repository, bool value);

		/// <summary>
		/// Start the job for resizing nas repository deduplication cache size.
		/// </summary>
		/// <param name="request">Resize job parameters</param>
		/// <returns>Job id</returns>
		Guid StartResizingNasRepositoryDedupeCache(ResizeDedupeCacheJobRequest request);
	}
}
