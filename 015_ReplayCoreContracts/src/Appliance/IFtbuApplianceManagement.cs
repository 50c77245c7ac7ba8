/*
 * Exposes the FTBU setup flow as a WCF REST contract: reading configuration and execution mode,
 * accepting the EULA, running and polling basic setup, toggling the FTBU web application and an
 * emergency-exit flag, getting provisioning plans, and marking setup done in normal or restore
 * mode. Many operations share signatures with IFtbuApplianceService, and the three Delayed ones
 * share their shape with IFtbuPostProtectionService. Each operation declares ServerError as its
 * fault.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using WCFClientBase;
using System.ComponentModel;
using Replay.Core.Contracts.Appliance.Ftbu;
using Replay.Core.Contracts.Events.EventDefinitions.ApplianceEvents;
using Replay.Core.Contracts.Export;
using Replay.Core.Contracts.Replication;
using Replay.Core.Contracts.Replication.Pairing;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Core.Contracts.Appliance
{
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("FtbuAppliance/")]
    [Description("Represents the functionality related to FTBU")]
    public interface IFtbuApplianceManagement
    {
        /// <summary>
        /// The returned FtbuConfiguration is the type IFtbuApplianceService is configured with
        /// through IConfigurableService.
        /// </summary>
        [WebGet(UriTemplate = "GetFtbuConfiguration")]
        [Description("Retrieves FTBU configuration")]
        [FaultContract(typeof(ServerError))]
        FtbuConfiguration GetFtbuConfiguration();

        [WebInvoke(Method = "PUT", UriTemplate = "acceptEula")]
        [Description("Accepts EULA")]
        [FaultContract(typeof(ServerError))]
        void AcceptEula();

        [WebInvoke(Method = "PUT", UriTemplate = "markFtbuConfigured")]
        [Description("Mark FTBU configured")]
        [FaultContract(typeof(ServerError))]
        void MarkFtbuConfigured();

        /// <summary>
        /// EmergencyExitFromFtbu and DisableEmergencyExitFromFtbu set and clear the same flag, per
        /// their descriptions; neither takes arguments.
        /// </summary>
        [WebInvoke(Method = "PUT", UriTemplate = "emergencyExitFromFtbu")]
        [Description("Setup flag for emergency exit from FTBU")]
        [FaultContract(typeof(ServerError))]
        void EmergencyExitFromFtbu();

        [WebInvoke(Method = "PUT", UriTemplate = "disableEmergencyExitFromFtbu")]
        [Description("Removes flag for emergency exit from FTBU")]
        [FaultContract(typeof(ServerError))]
        void DisableEmergencyExitFromFtbu();

        /// <summary>
        /// Takes the setup request in the POST body and returns nothing; progress is read
        /// afterwards through GetBasicFtbuSetupJobState.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "forceBasicFtbuSetup")]
        [Description("Force basic FTBU setup")]
        [FaultContract(typeof(ServerError))]
        void ForceBasicFtbuSetup(BasicFtbuSetupRequest ftbuSetupRequest);

        /// <summary>
        /// The physical path is the only parameter and no UriTemplate variable names it, so it is
        /// read from the request body.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "enableFtbuWeb")]
        [Description("Enable FTBU web application")]
        [FaultContract(typeof(ServerError))]
        void EnableFtbuWeb(string physicalPath);

        [WebInvoke(Method = "POST", UriTemplate = "disableFtbuWeb")]
        [Description("Disable FTBU web application")]
        [FaultContract(typeof(ServerError))]
        void DisableFtbuWeb();

        [WebGet(UriTemplate = "getBasicFtbuSetupJobState")]
        [Description("Gets basic ftbu setup job's state")]
        [FaultContract(typeof(ServerError))]
        BasicFtbuSetupJobState GetBasicFtbuSetupJobState();

        /// <summary>
        /// Has the same shape as the IFtbuPostProtectionService operation; per its description it
        /// waits for any running PushInstall job.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "setAgentsSqlInstancesCredentialsAndNightlyJobsDelayed")]
        [Description("Sets up agents sql instances credentials and nightly jobs (attachability, mountability). The action waits until PushInstall job is finished if any.")]
        [FaultContract(typeof(ServerError))]
        void SetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed(AgentSqlInstancesChecksConfig agentSqlInstancesChecksConfig);

        /// <summary>
        /// Read-only over HTTP, whereas IFtbuApplianceService also exposes a setter for the same
        /// flag.
        /// </summary>
        [WebGet(UriTemplate = "rebootRequired")]
        [Description("Returns TRUE if needs to reboot the host")]
        [FaultContract(typeof(ServerError))]
        bool IsHostRebootRequired();

        /// <summary>
        /// coreId comes from the URI path, where UriTemplate variables bind as strings, while
        /// IFtbuPostProtectionService takes a Guid, so a conversion from the path string to a Guid
        /// sits between the two.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "cores/{coreId}/agents/demandDelayed")]
        [Description("Add agents by demand to a remote slave core. Host name of the agent should be filled. The action waits until PushInstall job is finished if any.")]
        [FaultContract(typeof(ServerError))]
        void AddAgentsByDemandDelayed(string coreId, AddAgentsDemand addAgentsDemand);

        [WebInvoke(Method = "POST", UriTemplate = "cores/{coreId}/agents/requestDelayed")]
        [Description("Add agents by request to a remote slave core. Host name of the agent should be filled. The action waits until PushInstall job is finished if any.")]
        [FaultContract(typeof(ServerError))]
        void AddAgentsByRequestDelayed(string coreId, AddAgentsRequest addAgentsRequest);

        [WebInvoke(Method = "POST", UriTemplate = "setAgentsExportConfigurationsDelayed")]
        [Description("Sets the export configuration for the agents. Host name of the agent should be filled. The action waits until PushInstall job is finished if any.")]
        [FaultContract(typeof(ServerError))]
        void SetAgentsExportConfigurationsDelayed(AgentExportConfigurationCollection agentsExportConfigurations);

        /// <summary>
        /// Its description ties it to restore mode; the contract has a separate completion call,
        /// MarkFtbuConfiguredInRestoreMode, for that mode.
        /// </summary>
        [WebGet(UriTemplate = "getexecutionmodedetails")]
        [Description("Gets value that indicates if FTBU should run in restore mode")]
        [FaultContract(typeof(ServerError))]
        FtbuExecutionModeDetails GetFtbuExecutionModeDetails();

        [WebGet(UriTemplate = "getProvisioningPlan")]
        [Description("Gets provisioning plan (i.e. max size (in bytes) of the virtual standby disk size that can be created on the appliance, min size of the repository disk size).")]
        [FaultContract(typeof(ServerError))]
        ProvisioningPlan GetDefaultProvisioningPlan();

        /// <summary>
        /// Uses POST because the plan request travels in the body, even though the call returns a
        /// plan; GetDefaultProvisioningPlan is the parameterless GET variant.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "getCustomProvisioningPlan")]
        [Description("Gets provisioning plan based on provided request")]
        [FaultContract(typeof(ServerError))]
        ProvisioningPlan GetCustomProvisioningPlan(ProvisioningPlanRequest request);

        [WebInvoke(Method = "PUT", UriTemplate = "markFtbuConfiguredInRestoreMode")]
        [Description("Mark FTBU configured in restore mode")]
        [FaultContract(typeof(ServerError))]
        void MarkFtbuConfiguredInRestoreMode();
    }
}
