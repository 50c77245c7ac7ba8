using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.O3E.Phantom
{
	/// <summary>
	/// Interface implemented by the O3E management service, which handles core operations related to O3E library and O3E repositories.
	/// </summary>
	[ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
	[ManagementService("o3ePhantomManagement/")]
	[Description("Interface implemented by the O3E management service, which handles core operations related to O3E library and O3E repositories.")]
	public interface IO3EPhantomManagement
	{
		/// <summary>
		/// Checks if O3E is enabled or not.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "isO3EEnabled")]
		[Description("Checks if O3E is enabled or not.")]
		[FaultContract(typeof(ServerError))]
		bool IsO3EEnabled();

		/// <summary>
		/// Checks if O3E deployment is enabled or not.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "isO3EDeploymentEnabled")]
		[Description("Checks if O3E deployment is enabled or not.")]
		[FaultContract(typeof(ServerError))]
		bool IsO3EDeploymentEnabled();

		/// <summary>
		/// Retrieves the current configuration of the O3E library
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "library")]
		[Description("Retrieves the current configuration of the O3E library")]
		[FaultContract(typeof(ServerError))]
		O3EServiceConfiguration GetConfiguration();

		/// <summary>
		/// Sets the configuration of the O3E library
		/// </summary>
		/// <param name="configuration"></param>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "library")]
		[Description("Sets the configuration of the O3E library")]
		[FaultContract(typeof(ServerError))]
		void SetGlobalConfiguration(O3EServiceConfiguration configuration);

		/// <summary>
		/// Starts new create O3E repository job and returns repository id
		/// </summary>
		/// <param name="overallConfiguration">O3E repository overall configuration</param>
		/// <returns>Create repository response with repository id (repository id will be already generated, despite - job has not been finished)</returns>
		[OperationContract]
		[WebInvoke(Method = "PUT", UriTemplate = "createrepository")]
		[Description("Starts new create O3E repository job and returns repository id")]
		[FaultContract(typeof(ServerError))]
		O3ECreateRepositoryResponse CreateRepository(O3ERepositoryOverallConfiguration overallConfiguration);

		/// <summary>
		/// Tests connection to a server
		/// </summary>
		/// <param name="ignoreErrors">True, if any errors except 'ConnectionUnsuccessful' should be ignored.</param>
		/// <param name="repositoryCredentials">Credentials to the server</param>
		/// <returns>Result of the test</returns>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "testConnection?ignoreErrors={ignoreErrors}")]
		[Description("Tests connection to a server")]
		[FaultContract(typeof(ServerError))]
		bool TestConnection(string ignoreErrors, O3ECredentials repositoryCredentials);

		/// <summary>
		/// Gets a list of all O3E repositories including configuration and status
		/// </summary>
		/// <returns>A dictionary of repository information</returns>
		[OperationContract]
		[WebGet(UriTemplate = "repositories")]
		[Description("Gets a list of all O3E repositories including configuration and status")]
		[FaultContract(typeof(ServerError))]
		O3ERepositoryInfoDictionary GetRepositories();

		/// <summary>
		/// Gets O3E repository info by its id
		/// </summary>
		/// <param name="id">Id of the repository to get</param>
		[OperationContract]
		[WebGet(UriTemplate = "repository/{id}")]
		[Description("Gets O3E repository info by its id")]
		[FaultContract(typeof(ServerError))]
		O3ERepositoryInfo GetRepositoryById(string id);

		/// <summary>
		/// Checks whether O3E repository exists or not
		/// </summary>
		/// <param name="id">Id of the repository to check</param>
		[OperationContract]
		[WebGet(UriTemplate = "repository/{id}/exists")]
		[Description("Checks whether O3E repository exists or not")]
		[FaultContract(typeof(ServerError))]
		bool RepositoryExists(string id);

		/// <summary>
		/// Starts delete repository job for the specified O3E repository
		/// </summary>
		/// <param name="id">Id of the repository, that should be deleted</param>
		/// <param name="deleteRepositoryContent">True, if repository should be deleted entirely, False - unregister only</param>
		/// <param name="deleteContainers">True, if containers should be deleted too, False - leave containers be</param>
		[OperationContract]
		[WebInvoke(Method = "DELETE", UriTemplate = "repository/{id}/{deleteRepositoryContent}/{deleteContainers}")]
		[Description("Starts delete repository job for the specified O3E repository")]
		[FaultContract(typeof(ServerError))]
		Guid Delete(string id, string deleteRepositoryContent, string deleteContainers);

		/// <summary>
		/// Change the configuration of an existing O3E repository
		/// </summary>
		/// <param name="id">Id of the repository that should be updated.</param>
		/// <param name="overallConfiguration">An overall repository configuration</param>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "repository/{id}")]
		[Description("Change the configuration of an existing O3E repository")]
		[FaultContract(typeof(ServerError))]
		void SetConfiguration(string id, O3ERepositoryOverallConfiguration overallConfiguration);

		/// <summary>
		/// Starts a long-running and very detailed integrity verification process for the selected repository
		/// </summary>
		/// <param name="request">An object, that describes what periods of time are requested to check.</param>
		/// <returns>Guid of the job</returns>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "integrity")]
		[Description("Starts a long-running and very detailed integrity verification process for the selected repository")]
		[FaultContract(typeof(ServerError))]
		Guid CheckRepository(O3ERepositoryCheckRequest request);

		/// <summary>
		/// Starts maintenance process for selected repository
		/// </summary>
		/// <param name="request">An object, that describes what periods of time are requested to check and delete broken snapshots.</param>
		/// <returns>Guid of the job</returns>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "maintain")]
		[Description("Starts maintenance process for selected repository")]
		[FaultContract(typeof(ServerError))]
		Guid MaintainRepository(O3ERepositoryCheckRequest request);

		/// <summary>
		/// Change the repository status to frozen
		/// </summary>
		/// <param name="repositoryId">Id of the repository for which this setting should be changed</param>
		/// <param name="value">True, if repository should be set to frozen state</param>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "repository/{repositoryId}/frozen/{value}")]
		[Description("Change the repository status to frozen")]
		[FaultContract(typeof(ServerError))]
		void SetRepositoryFrozen(string repositoryId, string value);

		/// <summary>
		/// Change the repository encryption passphrase
		/// </summary>
		/// <param name="repositoryId">Id of the repository for which this setting should be changed</param>
		/// <param name="passphrase">The new encryption passphrase</param>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "repository/{repositoryId}/encryptionpassphrase/{passphrase}")]
		[Description("Change the repository encryption passphrase")]
		[FaultContract(typeof(ServerError))]
		void SetRepositoryEncryptionPassphrase(string repositoryId, string passphrase);

		/// <summary>
		/// Get the repository frozen status
		/// </summary>
		/// <param name="repositoryId">Id of the repository to retrieve the status for</param>
		[OperationContract]
		[WebGet(UriTemplate = "repository/{repositoryId}/frozen")]
		[Description("Get the repository frozen status")]
		[FaultContract(typeof(ServerError))]
		bool IsRepositoryFrozen(string repositoryId);


		/// <summary>
		/// Get the repository empty status
		/// </summary>
		/// <param name="repositoryId">Id of the repository to retrieve the status for</param>
		/// <param name="agentId">Agent id.</param>
		[OperationContract]
		[WebGet(UriTemplate = "repository/{repositoryId}/{agentId}")]
		[Description("Get the repository empty status")]
		bool HasRecoveryPointsInRepository(string repositoryId, string agentId);

		/// <summary>
		/// Gets information about RalriDor Cores which store backup in given O3E repository
		/// </summary>
		/// <param name="credentials">O3E repository credentials.</param>
		/// <returns>List of core infos (ID, name, action type).</returns>
		[OperationContract]
		[WebInvoke(Method = "POST", UriTemplate = "cores")]
		[Description("Gets information about RalriDor Cores which store backup in given O3E repository")]
		[FaultContract(typeof(ServerError))]
		O3ERepositoryStoredCoreInfoCollection GetStoredCoresInRepository(O3ECredentials credentials);

		/// <summary>
		/// Takes O3E repository ownership from old RalriDor Core described by ID
		/// </summary>
		/// <param name="coreIdToReplace">Old RalriDor Core ID. If ID is equal to Guid.Empty
		/// then ownership will be taken forcibly.</param>
		/// <param name="repositoryId">O3E repository id.</param>
		/// <param name="request">Open existing repository request.</param>
		/// <returns>Job id of "take ownership over existing O3E repository" job</returns>
		[OperationContract]
		[WebInvoke(Method = "PUT", UriTemplate = "existingrepository/{coreIdToReplace}/{repositoryId}")]
		[Description("Takes O3E repository ownership from old RalriDor Core described by ID")]
		[FaultContract(typeof(ServerError))]
		Guid OpenExistingRepository(string coreIdToReplace, string repositoryId, OpenExistingO3ERepositoryRequest request);

		/// <summary>
		/// Gets information about O3E client/server which were used to create this volume image
		/// </summary>
		/// <param name="repositoryId">O3E repository id</param>
		/// <param name="snapshotName">O3E snapshot name</param>
		/// <returns>O3E version info</returns>
		[OperationContract]
		[WebGet(UriTemplate = "versioninfo/{repositoryId}/{snapshotName}")]
		[Description("Gets information about O3E client/server which were used to create this volume image")]
		[FaultContract(typeof(ServerError))]
		O3EVersionInfo GetSnapshotVersionInfo(string repositoryId, string snapshotName);

		/// <summary>
		/// Gets information about repository security options and checks if specified passphrase valid
		/// </summary>
		/// <param name="repositoryId">O3E repository id</param>
		/// <param name="passphrase">Hashed security key passphrase</param>
		/// <returns>O3E repository security options information</returns>
		[OperationContract]
		[WebGet(UriTemplate = "passphraseValid/{repositoryId}/{passphrase}")]
		[Description("Gets information about repository security options and checks if specified passphrase valid")]
		[FaultContract(typeof(ServerError))]
		bool IsSecurityKeyPassphraseValid(string repositoryId, string passphrase);

		/// <summary>
		/// Gets information about repository storage groups
		/// </summary>
		/// <param name="repositoryId">O3E repository id</param>
		/// <returns>O3E repository storage group information</returns>
		[OperationContract]
		[WebGet(UriTemplate = "repositoryStorageGroupsInfo/{repositoryId}")]
		[Description("Gets information about repository storage groups")]
		[FaultContract(typeof(ServerError))]
		O3ERepositoryStorageGroupInfoCollection GetRepositoryStorageGroupsInfo(string repositoryId);
	}
}
