using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.Common.Contracts;
using Replay.Core.Contracts.DeferredDelete;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints.MetadataStorage;
using Replay.Core.Contracts.Repositories.Caching;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// Represents an interface to DVM repository
	/// </summary>
	public interface IDvmRepository : IRepository
	{
		/// <summary>
		/// Raised when the contents of this object are reset.
		/// </summary>
		event EventHandler RepositoryContentsReset;

		/// <summary>
		/// Raised when the received information affects caching policies
		/// </summary>
		event EventHandler RepositoryWriteCachingPolicyChanged;

		/// <summary>
		/// Repository configuration
		/// </summary>
		RepositoryConfiguration Configuration { get; }

		/// <summary>
		/// All files that have been allocated for this repository.
		/// </summary>
		IEnumerable<IRepositoryFile> Files { get; }

		/// <summary>
		/// Repo spec
		/// </summary>
		RepositorySpecification Specification { get; }

		/// <summary>
		/// Provides access to the virtual file system implementation for this repository.
		/// </summary>
		IRepositoryFileSystem FileSystem { get; }

		/// <summary>
		/// True iff this repository resides on a NAS appliance.
		/// </summary>
		bool IsNas { get; }

		/// <summary>
		/// True iff this repository resides on a network share..
		/// </summary>
		bool IsNetworkRepository { get; }

		/// <summary>
		/// Path to the data on which repository cache operates
		/// </summary>
		string RepositoryCacheDataPath { get; }

		/// <summary>
		/// Staging area of repository driving any delayed deletes
		/// </summary>
		IStagingArea StagingArea { get; }

		/// <summary>
		/// Returns the actual location of RepositoryCacheDataPath.
		/// </summary>
		/// <returns>RepositoryCacheDataPath as resolved in the context of a network location.</returns>
		string ReadActualRepositoryCacheDataPath();

		/// <summary>
		/// Waits until repository mount change
		/// </summary>
		/// <param name="span">Maximum timeout to wait</param>
		/// <returns>True if mount has changed, false due to timeout</returns>
		bool WaitForMountChange(TimeSpan span);

		/// <summary>
		/// Reforms the repository.
		/// </summary>
		void Reformat();

		/// <summary>
		/// Renames the repository.
		/// </summary>
		/// <param name="newName">New name.</param>
		void Rename(string newName);

		/// <summary>
		/// Appends the specified files to the repository.
		/// </summary>
		/// <param name="fileSpecifications">The file specifications.</param>
		void AppendFiles(ICollection<RepositoryFileSpecification> fileSpecifications);

		/// <summary>
		/// Deletes the specified file from the repository.
		/// Detaches the file from its repository and permanently deletes it from disk.
		/// The object within this repository becomes invalid for further use.
		/// </summary>
		/// <param name="fileId">ID of file to delete.</param>
		void DeleteFile(Guid fileId);

		/// <summary>
		/// Checks the integrity of the file.
		/// </summary>
		/// <param name="fileId">File ID.</param>
		/// <param name="token">Token to be used for cancellation or progress notification</param>
		/// <param name="progressCallback">Progress Callback</param>
		/// <param name="state">State</param>
		/// <returns>Task</returns>
		Task StartFileCheck(Guid fileId, System.Threading.CancellationToken token, Action<Object, Double> progressCallback, Object state);

		/// <summary>
		/// Updates repository write cache policy.
		/// </summary>
		/// <param name="cachingPolicies">The caching policies.</param>
		void UpdateWriteCachePolicy(RepositoryUpdateWriteCachingPolicies cachingPolicies);

		/// <summary>
		/// Returns the current repository cache parameters
		/// </summary>
		RepositoryCacheParameters GetRepositoryCacheParameters();

		/// <summary>
		/// Sets new repository cache configuration parameters
		/// </summary>
		void SetRepositoryCacheConfiguration(RepositoryCacheParameters repositoryCacheParameters);

		/// <summary>
		/// Gets or creates an agent directory.
		/// </summary>
		/// <param name="agentId">Agent ID.</param>
		/// <param name="agentDisplayName">Agent name.</param>
		/// <returns></returns>
		IDirectory GetOrCreateAgentDirectory(Guid agentId, string agentDisplayName);

		/// <summary>
		/// Gets repository deferred delete statistics.
		/// </summary>
		DeferredDeleteStatistics GetDeferredDeleteStatistics();

		/// <summary>
		/// Opens recovery point metadata storage for the specified volume image
		/// </summary>
		/// <param name="volumeImage">The volume image to open recovery point metadata storage for</param>
		IRecoveryPointMetadataStorage OpenRecoveryPointMetadataStorage(IVolumeImage volumeImage);

		/// <summary>
		/// Opens recovery point metadata storage for the specified volume image builder
		/// </summary>
		/// <param name="volumeImageBuilder">The volume image builder to open recovery point metadata storage for</param>
		IRecoveryPointMetadataStorage OpenRecoveryPointMetadataStorage(IVolumeImageBuilderBase volumeImageBuilder);

		/// <summary>
		/// Creates a new recovery point metadata storage for a set of volume images
		/// </summary>
		/// <param name="volumeImageGroup">Volume image group to create recovery point metadata storage for</param>
		IRecoveryPointMetadataStorage CreateRecoveryPointMetadataStorage(IList<IVolumeImage> volumeImageGroup);

		/// <summary>
		/// Creates a new recovery point metadata storage for volume image builder
		/// </summary>
		/// <param name="builder">Volume image builder to create recovery point metadata storage for</param>
		IRecoveryPointMetadataStorage CreateRecoveryPointMetadataStorage(IVolumeImageBuilderBase builder);

		/// <summary>
		/// Associates recovery point metadata storage with volume image builder
		/// </summary>
		/// <param name="sourceVolumeImage">Volume image to get recovery point metadata storage by</param>
		/// <param name="builder">Builder recovery point metadata storage would be associated with</param>
		void AssociateRecoveryPointMetadataStorageWithBuilder(IVolumeImage sourceVolumeImage,
		                                                      IVolumeImageBuilderBase builder);
		/// <summary>
		/// Associates recovery point metadata storage with volume image
		/// </summary>
		/// <param name="sourceVolumeImage">Volume image to get recovery point metadata storage by</param>
		/// <param name="targetVolumeImage">Volume image recovery point metadata storage would be associated with</param>
		void AssociateRecoveryPointMetadataStorageWithVolumeImage(IVolumeImage sourceVolumeImage,
		                                                          IVolumeImage targetVolumeImage);
		/// <summary>
		/// Handler invoked for a file version that has been deleted.
		/// </summary>
		void HandleFileVersionDeleted(IFileVersion fileVersion);
	}
}
