/*
 * Declares the client calls for first-time setup of an appliance: reading the FtbuConfiguration,
 * accepting the EULA, marking setup done, switching emergency exit, forcing basic setup, enabling
 * its web part, reading provisioning plans and queuing agent, SQL credential and export settings.
 * Every operation pairs a blocking method with a Start method that returns a Task of the same
 * result. Parameterless reads also get Cached and StartCached forms that take the caller's known
 * ETag and return a CachedResponse.
 */
using System.Threading.Tasks;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Appliance;
using Replay.Core.Contracts.Appliance.Ftbu;
using Replay.Core.Contracts.Export;
using Replay.Core.Contracts.Replication.Pairing;
using WCFClientBase;

namespace Replay.Core.Client
{
	public interface IFtbuApplianceManagementCoreClient
	{
		void ResetConnection();

		FtbuConfiguration GetFtbuConfiguration();

		Task<FtbuConfiguration> StartGetFtbuConfiguration();

		/// <summary>
		/// Takes the ETag the caller last held for the configuration and returns the configuration
		/// wrapped in a CachedResponse rather than as a bare FtbuConfiguration.
		/// </summary>
		CachedResponse<FtbuConfiguration> CachedGetFtbuConfiguration(string knownETag);

		Task<CachedResponse<FtbuConfiguration>> StartCachedGetFtbuConfiguration(string knownETag);

		void AcceptEula();

		Task StartAcceptEula();

		void MarkFtbuConfigured();

		Task StartMarkFtbuConfigured();

		void EmergencyExitFromFtbu();

		Task StartEmergencyExitFromFtbu();

		void DisableEmergencyExitFromFtbu();

		Task StartDisableEmergencyExitFromFtbu();

		/// <summary>
		/// Takes a BasicFtbuSetupRequest and returns nothing; GetBasicFtbuSetupJobState below is
		/// the read that returns a BasicFtbuSetupJobState.
		/// </summary>
		void ForceBasicFtbuSetup(BasicFtbuSetupRequest ftbuSetupRequest);

		Task StartForceBasicFtbuSetup(BasicFtbuSetupRequest ftbuSetupRequest);

		void EnableFtbuWeb(string physicalPath);

		Task StartEnableFtbuWeb(string physicalPath);

		void DisableFtbuWeb();

		Task StartDisableFtbuWeb();

		BasicFtbuSetupJobState GetBasicFtbuSetupJobState();

		Task<BasicFtbuSetupJobState> StartGetBasicFtbuSetupJobState();

		CachedResponse<BasicFtbuSetupJobState> CachedGetBasicFtbuSetupJobState(string knownETag);

		Task<CachedResponse<BasicFtbuSetupJobState>> StartCachedGetBasicFtbuSetupJobState(string knownETag);

		void SetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed(AgentSqlInstancesChecksConfig agentSqlInstancesChecksConfig);

		Task StartSetAgentsSqlInstancesCredentialsAndNightlyJobsDelayed(AgentSqlInstancesChecksConfig agentSqlInstancesChecksConfig);

		/// <summary>
		/// Returns a plain bool; the Cached forms wrap that bool in a CachedResponse tied to
		/// knownETag.
		/// </summary>
		bool IsHostRebootRequired();

		Task<bool> StartIsHostRebootRequired();

		CachedResponse<bool> CachedIsHostRebootRequired(string knownETag);

		Task<CachedResponse<bool>> StartCachedIsHostRebootRequired(string knownETag);

		/// <summary>
		/// coreId is passed as a string next to the demand object; AddAgentsByRequestDelayed has
		/// the same shape with an AddAgentsRequest.
		/// </summary>
		void AddAgentsByDemandDelayed(string coreId, AddAgentsDemand addAgentsDemand);

		Task StartAddAgentsByDemandDelayed(string coreId, AddAgentsDemand addAgentsDemand);

		void AddAgentsByRequestDelayed(string coreId, AddAgentsRequest addAgentsRequest);

		Task StartAddAgentsByRequestDelayed(string coreId, AddAgentsRequest addAgentsRequest);

		void SetAgentsExportConfigurationsDelayed(AgentExportConfigurationCollection agentsExportConfigurations);

		Task StartSetAgentsExportConfigurationsDelayed(AgentExportConfigurationCollection agentsExportConfigurations);

		FtbuExecutionModeDetails GetFtbuExecutionModeDetails();

		Task<FtbuExecutionModeDetails> StartGetFtbuExecutionModeDetails();

		CachedResponse<FtbuExecutionModeDetails> CachedGetFtbuExecutionModeDetails(string knownETag);

		Task<CachedResponse<FtbuExecutionModeDetails>> StartCachedGetFtbuExecutionModeDetails(string knownETag);

		ProvisioningPlan GetDefaultProvisioningPlan();

		Task<ProvisioningPlan> StartGetDefaultProvisioningPlan();

		CachedResponse<ProvisioningPlan> CachedGetDefaultProvisioningPlan(string knownETag);

		Task<CachedResponse<ProvisioningPlan>> StartCachedGetDefaultProvisioningPlan(string knownETag);

		/// <summary>
		/// Unlike GetDefaultProvisioningPlan, this read takes a ProvisioningPlanRequest and has no
		/// Cached variant, so it is only called through the blocking or Start form.
		/// </summary>
		ProvisioningPlan GetCustomProvisioningPlan(ProvisioningPlanRequest request);

		Task<ProvisioningPlan> StartGetCustomProvisioningPlan(ProvisioningPlanRequest request);

		void MarkFtbuConfiguredInRestoreMode();

		Task StartMarkFtbuConfiguredInRestoreMode();
	}
}
