namespace Replay.Agent.Contracts.HyperV.Settings
{
	using System.ComponentModel;
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using Replay.ServiceHost.Contracts.Hosting;
	using WCFClientBase;

	/// <summary>
	/// The interface that declares the REST-based contract for management agent general settings.
	/// </summary>
	[ServiceContract(Namespace = Namespaces.ContractInterfacesNamespace)]
	[ManagementService("hyperVsettings/")]
	[Description("This interface allows querying and setting Rapid Recovery Agent settings.")]
	public interface IHyperVAgentSettingsManagement
	{
		/// <summary>
		/// Gets general global Agent settings such as timeout settings and display name.
		/// </summary>
		/// <returns>The encapsulated agent settings as defined by the <see cref="HyperVAgentSettings"/>.</returns>
		[FaultContract(typeof(ServerError))]
		[WebGet(UriTemplate = "agent")]
		[Description("Gets general global Agent settings such as timeout settings and display name.")]
		HyperVAgentSettings GetAgentSettings();

		/// <summary>
		/// Applies general global Core settings such as timeout settings and display name.
		/// </summary>
		/// <param name="agentSettings">New Core settings.</param>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(UriTemplate = "agent", Method = "PUT")]
		[Description("Applies general global Core settings such as timeout settings and display name.")]
		void SetAgentSettings(HyperVAgentSettings agentSettings);
	}
}
