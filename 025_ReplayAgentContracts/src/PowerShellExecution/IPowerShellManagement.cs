/*
 * WCF REST contract under powerShell/ that runs a PowerShell script on the agent machine,
 * described by one request object.
 */
namespace Replay.Agent.Contracts.PowerShellExecution
{
	using System.ComponentModel;
	using System.Net;
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using Replay.Common.Contracts.PowerShellExecution;
	using Replay.ServiceHost.Contracts.Hosting;
	using WCFClientBase;

	[ServiceContract(
		Namespace = CommonConstants.ManagementNamespace)]
	[ManagementService("powerShell/")]
	[Description("This interface allows executing PowerShell scripts on the Agent machine. The scripts that can be executed" +
		" are either pre or post certain types of jobs such as export, transfer, nightly, backup, restore, and restore reading" +
		" segment.")]
	public interface IPowerShellManagement
	{
		/// <summary>
		/// POST to the service root with the request in the body. The method returns nothing, so
		/// failures reach the caller as ServerError faults.
		/// </summary>
		[OperationContract]
		[WebInvoke(
			Method = WebRequestMethods.Http.Post,
			UriTemplate = ""
			)
		]
		[Description("Runs PowerShell script on the agent")]
		[FaultContract(typeof(ServerError))]
		void RunPowerShellScriptFromFile(RunPowerShellScriptRequest request);
	}
}
