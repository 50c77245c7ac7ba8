/*
 * Publishes backup-repository administration as a WCF service with HTTP routes. It reads the
 * service configuration, lists all repositories or one by id, and lists a repository's agents. It
 * also mounts, unmounts, creates and deletes repositories, and verifies a chain of backup
 * locations. Repository ids arrive as path strings, while IBackupRepositoryService takes them as
 * Guid.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Backup.Locations;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.Settings;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.BackupStorage
{
    [ServiceContract(Namespace = Constants.ManagementApiNameSpaceVersion20100501)]
    [ManagementService("backupRepository/")]
    [Description("This interface manages backup repositories. Through this interface, repositories information can be retrieved (either all repositories or by identifier); " +
        "they can be mounted, un-mounted, created, or deleted. " +
        "In addition, backup locations can be verified via this interface.")]
	[Settings(Groups.Services, SubGroups.BackupRepository, Order = (int)ServiceGroupsOrder.BackupRepository)]
    public interface IBackupRepositoryManagement
    {
        [OperationContract]
        [WebGet(UriTemplate = "configuration")]
        [Description("Retrieves the current configuration of the Backup Repository service")]
        [FaultContract(typeof(ServerError))]
        BackupRepositoryServiceConfiguration GetConfiguration();

        [OperationContract]
        [WebGet(UriTemplate = "repositories")]
        [Description("Gets a list of all Backup repositories including configuration and status")]
        [FaultContract(typeof(ServerError))]
        BackupRepositoryInfoDictionary GetRepositories();

        [OperationContract]
        [WebGet(UriTemplate = "repositories/{id}")]
        [Description("Gets Backup repository info by its id")]
        [FaultContract(typeof(ServerError))]
        RepositorySummaryInfo GetRepositoryById(string id);

        /// <summary>
        /// Takes no paging arguments, so the whole agent list for the repository comes back in one
        /// response.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "repositories/{repositoryId}/agents")]
        [Description("Gets the summary information for all agents with the specified repository and agent. Note that this list can potentially be very large.")]
        [FaultContract(typeof(ServerError))]
        AgentInfoSummaryCollection GetAgents(string repositoryId);


        /// <summary>
        /// Mount and Unmount use PUT on sub-routes of one repository, while Delete uses DELETE on
        /// the repository route itself.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPut, UriTemplate = "repositories/{id}/mount")]
        [Description("Mount existing backup, add it to backup configuration and load RP into separate backup repository")]
        [FaultContract(typeof(ServerError))]
        void Mount(string id);

        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPut, UriTemplate = "repositories/{id}/unmount")]
        [Description("Unmount existing backup")]
        [FaultContract(typeof(ServerError))]
        void Unmount(string id);

        /// <summary>
        /// Shares the repositories route with GetRepositories and is told apart by verb: PUT
        /// creates a repository, GET lists them.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPut, UriTemplate = "repositories")]
        [Description("Create backup repository and perform mount.")]
        [FaultContract(typeof(ServerError))]
        void Create(BackupRepositoryConfiguration configuration);

        /// <summary>
        /// Takes a whole BackupLocationCollection, because per the description the locations are
        /// verified as a chain.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPut, UriTemplate = "verifyLocations")]
        [Description("Verify backup locations chain.")]
        void VerifyLocations(BackupLocationCollection locations);

        /// <summary>
        /// Per the description, Delete both removes the repository from configuration and unmounts
        /// it, reversing what Create does.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionDelete, UriTemplate = "repositories/{id}")]
        [Description("Remove backup repository from configuration and perform unmount.")]
        [FaultContract(typeof(ServerError))]
        void Delete(string id);
    }
}
