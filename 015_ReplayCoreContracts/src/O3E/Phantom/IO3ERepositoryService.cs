/*
 * Declares the O3E repository service, which Core can use wherever an IRepositoryService is
 * expected and configure through O3EServiceConfiguration. It keeps the opened repositories by Guid
 * and creates, opens, mounts, deletes and reconfigures them. It also handles connection tests,
 * ownership transfer, security keys and maintenance. It is the typed counterpart of the web
 * contract IO3EPhantomManagement, whose string parameters appear here as Guid and bool.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.O3E.Phantom.Migration;
using Replay.Core.Contracts.O3E.Phantom.ServerManagement;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.Repositories.O3E.Phantom;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.O3E.Phantom
{
	/// <summary>
	/// This interface is implemented by O3E repository service.
	/// It implements IRepositoryService so it can be used where Core expects to get Repository services,
	/// but it has also some O3E-only functions which are exposed here.
	/// </summary>
	public interface IO3ERepositoryService : IConfigurableService<O3EServiceConfiguration>, IRepositoryService
	{
		/// <summary>
		/// Repositories are keyed by their Guid, the same id taken by Delete, Mount, Unmount and
		/// CheckAvailability.
		/// </summary>
		IDictionary<Guid, IO3ERepository> Repositories { get; }

		/// <summary>
		/// Returns the repository object directly, whereas StartCreateO3ERepositoryJob returns a
		/// job that may still be running.
		/// </summary>
		IO3ERepository CreateRepository(O3ERepositoryConfiguration configuration, O3EServerConfiguration serverConfiguration);
		IO3EPhantomCreateRepositoryJob StartCreateO3ERepositoryJob(O3ERepositoryOverallConfiguration configuration);
		void CheckAvailability(Guid repositoryId);
		/// <summary>
		/// ignoreErrors defaults to false; the web contract passes the same flag as a string.
		/// </summary>
		bool TestConnection(O3ECredentials repositoryCredentials, bool ignoreErrors = false);
		/// <summary>
		/// Returns nothing, while the web contract's Delete returns a job Guid.
		/// </summary>
		void Delete(Guid id, bool deleteRepositoryContent, bool deleteContainers);
		void SetConfiguration(Guid id, O3ERepositorySpecification configuration, O3ESecurityConfiguration securityConfiguration);
		void WriteCoreSecurityInfo(Guid id, O3ESecurityConfiguration securityConfiguration, bool updateAgents);
		void WriteGroupKeyToRepository(IO3ERepository repository, string newGroupKey);
		void Mount(Guid id);
		void Unmount(Guid id);

		IDictionary<string, O3ERepositoryConfiguration> GetRepositoryConfigurations();
		IEnumerable<O3ERepositoryBackupConfiguration> ReadRepositoryConfigurationsFromBackupLocation(ConfigurationBackupLocation configurationBackupLocation);

		O3ERepositoryStoredCoreInfoCollection GetStoredCoresInRepository(O3ECredentials credentials);
		/// <summary>
		/// This overload queries an already opened repository; the other one works from credentials
		/// alone.
		/// </summary>
		O3ERepositoryStoredCoreInfoCollection GetStoredCoresInRepository(IO3ERepository repository);

		/// <summary>
		/// Takes ownership through an explicit forciblyTakeOwnership flag. The web contract instead
		/// signals a forced takeover by passing Guid.Empty as the core id.
		/// </summary>
		Guid OpenExistingRepository(
			Guid coreIdToReplace,
			Guid repositoryId,
			O3ERepositorySpecification configuration,
			O3ESecurityConfiguration securityConfiguration,
			O3EServerConfiguration serverConfiguration,
			bool forciblyTakeOwnership);

		void UpdateAgentsRepositoryConfiguration(IO3ERepository repository);
		/// <summary>
		/// allowedErrors is a params array, so it may be empty.
		/// </summary>
		void WaitUntilServiceAvailable(O3ECredentials credentials, params Common.O3E.Phantom.Contracts.O3EFileSystem.Data.ErrorCode[] allowedErrors);

		bool IsSecurityKeyPassphraseValid(Guid repositoryId, string passphrase);

		bool IsRepositoryServiceInstallationRunning(string host);

		/// <summary>
		/// Returns a Task, so the caller decides whether to await the maintenance pass.
		/// </summary>
		Task StartMaintainingRepositories();
	}
}
