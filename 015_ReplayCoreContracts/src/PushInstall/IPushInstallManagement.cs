/*
 * Declares the web management contract for pushing agents to remote machines. Configuration is
 * read and written at the same config path, with GET and POST respectively. Deployment starts
 * through deployAgents and returns a Guid. A set of POST operations each take a MachineInfo in
 * order to validate the machine, detect its operating system family, check the agent service
 * state, list installed products, compute upgrade preconditions or start the agent service.
 * Failures are declared as ServerError faults.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.WmiApi.Environment;
using Replay.Common.Contracts.WmiApi.Services;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;
using System;

namespace Replay.Core.Contracts.PushInstall
{
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("pushinstall/")]
    [Description("This interface allows managing the PushInstall functionality of Rapid Recovery. Through this interface, the configuration for the PushInstall feature can be retrieved or set, " +
        "Agents can be deployed, and a machine can be validated prior to attempting to PushInstall an Agent to that machine.")]
    public interface IPushInstallManagement
    {
        /// <summary>
        /// This operation shares the config path with GetConfiguration, so the HTTP method alone
        /// distinguishes setting from getting.
        /// </summary>
        [WebInvoke(UriTemplate = "config", Method = "POST")]
        [Description("Sets PushInstall configuration.")]
        [FaultContract(typeof(ServerError))]
        void SetConfiguration(PushInstallServiceConfiguration configuration);

        [WebGet(UriTemplate = "config")]
        [Description("Gets PushInstall configuration.")]
        [FaultContract(typeof(ServerError))]
        PushInstallServiceConfiguration GetConfiguration();

        [WebGet(UriTemplate = "deployAgentVersion")]
        [Description("Get the version of the Agent to be deployed.")]
        [FaultContract(typeof(ServerError))]
        Version GetDeployAgentVersion();

        /// <summary>
        /// Both arguments are string path segments. The installed version is passed as text here,
        /// while IPushInstallService.IsRemoveAgentProductRequired takes a Version.
        /// </summary>
        [WebGet(UriTemplate = "isRemoveAgentProductRequired/{removeProductId}/{installedProductVersion}")]
        [Description("Checks whether removing of the Agent product is required.")]
        [FaultContract(typeof(ServerError))]
        bool IsRemoveAgentProductRequired(string removeProductId, string installedProductVersion);

        /// <summary>
        /// Returns a Guid. IPushInstallService.DeployAgents also returns a Guid but additionally
        /// takes a CancellationToken, which this endpoint does not expose.
        /// </summary>
        [WebInvoke(
            UriTemplate = "deployAgents",
            Method = "POST")]
        [Description("Starts deploying agent(s) to remote machines.")]
        [FaultContract(typeof(ServerError))]
        Guid DeployAgents(PushInstallRequest request);

        /// <summary>
        /// ValidateMachine and GetMachineOS share a signature and a return type, and each yields an
        /// OperatingSystemFamily for the given machine.
        /// </summary>
        [WebInvoke(
            UriTemplate = "validateMachine",
            Method = "POST")]
        [Description("Checks machine availability and permissions for install agent.")]
        [FaultContract(typeof(ServerError))]
        OperatingSystemFamily ValidateMachine(MachineInfo machine);

        [WebInvoke(
            UriTemplate = "GetMachineOS",
            Method = "POST")]
        [Description("Returns machine's operating system family.")]
        [FaultContract(typeof(ServerError))]
        OperatingSystemFamily GetMachineOS(MachineInfo machine);

        /// <summary>
        /// The route name isPushInstallNeed differs from the method name, so web callers address
        /// this operation by the route. It returns the agent service State.
        /// </summary>
        [WebInvoke(
            UriTemplate = "isPushInstallNeed",
            Method = "POST")]
        [Description("Checks if agent is already installed on remote machine.")]
        [FaultContract(typeof(ServerError))]
        State GetAgentServiceState(MachineInfo machine);

        /// <summary>
        /// Returns a ProductInfoCollection, while the service layer returns
        /// IEnumerable&lt;ProductInfo&gt;.
        /// </summary>
        [WebInvoke(
            UriTemplate = "getInstalledProducts",
            Method = "POST")]
        [Description("Checks for already installed products.")]
        [FaultContract(typeof(ServerError))]
        ProductInfoCollection GetInstalledProducts(MachineInfo machine);

        [WebInvoke(
            UriTemplate = "getUpgradePreconditions",
            Method = "POST")]
        [Description("Determines is the upgrade needed or not. If so, specifies the upgrade details.")]
        [FaultContract(typeof(ServerError))]
        UpgradePreconditions GetUpgradePreconditions(MachineInfo machine);

        /// <summary>
        /// This is a POST with no return value, so failures reach the caller only as ServerError
        /// faults.
        /// </summary>
        [WebInvoke(
            UriTemplate = "startAgent",
            Method = "POST")]
        [Description("Start agent service.")]
        [FaultContract(typeof(ServerError))]
        void StartAgentService(MachineInfo machine);
    }
}
