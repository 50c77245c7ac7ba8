using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;

using Replay.ServiceHost.Contracts.Hosting;

using WCFClientBase;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
    /// <summary>
    /// Interface implemented by the repository migration service, which handles operations related to migration from DVM to O3E repositories
    /// </summary>
    [ServiceContract(Namespace = @"http://vendor.example/management/api/2010/05")]
    [ManagementService("o3ePhantomAgentMigrationManagement/")]
    [Description("Interface implemented by the repository migration service, which handles operations related to migration from DVM to O3E repositories")]
    public interface IO3EPhantomAgentMigrationManagement
    {
        /// <summary>
        /// Starts process of migration from DVM to O3E repository
        /// </summary>
        /// <param name="migrationParameters">Migration parameters in AgentMigrationParameters object</param>
        /// <returns>Migration job id</returns>
        [WebInvoke(Method = "POST", UriTemplate = "migration")]
        [Description("Starts process of migration from DVM to O3E repository")]
        [FaultContract(typeof(ServerError))]
        ConfigureAgentMigrationResponse ConfigureAgentMigration(AgentMigrationParameters migrationParameters);

        /// <summary>
        /// Continue paused migration
        /// </summary>
        /// <param name="jobId">Id of paused job to continue</param>
        [WebInvoke(Method = "POST", UriTemplate = "migration/{jobId}")]
        [Description("Continue paused migration")]
        [FaultContract(typeof(ServerError))]
        void ContinueAgentMigration(string jobId);
    }
}
