namespace Replay.Agent.Contracts.Exchange
{
	using System.ComponentModel;
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using Replay.ServiceHost.Contracts.Hosting;
	using WCFClientBase;

	/// <summary>
	/// The interface that declares the REST contracts for controlling (start/stop) the MS Exchange Server
	/// </summary>
	[ServiceContract(Namespace = Namespaces.ContractInterfacesNamespace)]
	[Description("This interface allows executing commands over the Exchange Server installed on the physical machine (non virtual machine).")]
	[ManagementService("exchangeServer/")]
	public interface IExchangeServerManagement
	{
		/// <summary>
		/// Instructs to execute a (either start/stop) command over the Exchange Server identified by the given name.
		/// </summary>
		/// <param name="request">encapsulates the required parameters</param>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "PUT", UriTemplate = "executeCommand")]
		[Description("Gracefully performs start/stop of the Exchange Server")]
		void ExecuteExchangeServerCommand(ExchangeServerCommandRequest request);

		/// <summary>
		/// Gets the status of the current command that was executed against the Exchange Server identified by the given name
		/// </summary>
		/// <returns>the encapsulated status</returns>
		[FaultContract(typeof(ServerError))]
		[WebGet(UriTemplate = "getCommandStatus")]
		[Description("Queries the status of the current start/stop operation of the Exchange Server")]
		ExchangeServerCommandStatus GetExchangeServerCommandStatus();

		/// <summary>
		/// Cancels the command that is executing against the Exchange Server identified by the given name
		/// </summary>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "DELETE", UriTemplate = "cancelCommand")]
		[Description("Cancels the running command")]
		void CancelExchangeServerCommand();
	}
}
