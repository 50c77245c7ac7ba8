using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Agent.Contracts.HyperV.RegistryCleaner;
using Replay.Common.Contracts;
using Replay.Common.Contracts.FileTransferring;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Agent.Contracts.HyperV
{
	/// <summary>
	/// WCF contract interface implemented by a class which implements the management interface on top of the protection service.
	/// </summary>
	[ServiceContract(Namespace = Namespaces.ContractInterfacesNamespace)]
	[ManagementService("hypervManagement/")]
	[Description("Provides possibilities to start general hyper-v agentless related operations")]
	public interface IHyperVManagement
	{
		/// <summary>
		/// This is a REST service handler for cleaning orphaned registry keys.
		/// </summary>
		/// <remarks>It is mapped to the HTTP GET method with the given URI template.</remarks>
		[FaultContract(typeof (ServerError))]
		[WebGet(UriTemplate = "cleanOrphanedRegistryKeys")]
		[Description("Cleans orphaned registry keys which accumulating during hyper-v agentless protection")]
		void CleanOrphanedRegistryKeys();

		/// <summary>
		/// This is a REST service handler for getting current clean status.
		/// </summary>
		/// <remarks>It is mapped to the HTTP GET method with the given URI template.</remarks>
		[FaultContract(typeof (ServerError))]
		[WebGet(UriTemplate = "getRegistryCleanStatus")]
		[Description("Gets current clean status")]
		HyperVOrphanedRegistryKeysCleanStatus GetRegistryCleanStatus();

		/// <summary>
		/// This is a REST service handler for aborting current clean.
		/// </summary>
		/// <remarks>It is mapped to the HTTP GET method with the given URI template.</remarks>
		[FaultContract(typeof (ServerError))]
		[WebGet(UriTemplate = "cancelRegistrylClean")]
		[Description("Cancels current clean")]
		void CancelRegistryClean();

		/// <summary>
		/// This is a REST service handler for starting a file transmit session. Return the transfer response for the particular file
		/// </summary>
		/// <remarks>It is mapped to the HTTP POST method with the given URI template.</remarks>
		/// <param name="filePath">File path</param>
		/// <returns>The file transfer response</returns>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(UriTemplate = "download/newsession/", Method = "POST")]
		[Description("Starts new file transmit session")]
		FileTransmitResponse StartVirtualMachineConfigurationFileTransmitSession(string filePath);

		/// <summary>
		/// This is a REST service handler for transmitting a part of a file in a stream.
		/// </summary>
		/// <remarks>It is mapped to the HTTP POST method with the given URI template.</remarks>
		/// <param name="fileTransmitSessionId">Session Id</param>
		/// <param name="bytesToRead">Bytes to read</param>
		/// <param name="dataStream">Data Stream</param>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(UriTemplate = "/download/sessions/{fileTransmitSessionId}/data/{bytesToRead}", Method = "POST")]
		[Description("Reads data from agent in current transmit session.")]
		void ContinueTransmitVirtualMachineConfigurationFile(string fileTransmitSessionId, string bytesToRead, [ResponseStream] Stream dataStream);

		/// <summary>
		/// This is a REST service handler for ending a file transmit session. 
		/// </summary>
		/// <remarks>It is mapped to the HTTP POST method with the given URI template.</remarks>
		/// <param name="fileTransmitSessionId">Session Id</param>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(UriTemplate = "/download/sessions/{fileTransmitSessionId}/", Method = "POST")]
		[Description("Ends current transmit session.")]
		void EndTransmitVirtualMachineConfigurationFile(string fileTransmitSessionId);

		/// <summary>
		/// This is a REST service handler for Cancel a file transmit session.
		/// </summary>
		/// <remarks>It is mapped to the HTTP DELETE method with the given URI template.</remarks>
		/// <param name="fileTransmitSessionId">Session Id</param>
		[FaultContract(typeof (ServerError))]
		[WebInvoke(UriTemplate = "/download/sessions/{fileTransmitSessionId}/", Method = "DELETE")]
		[Description("Cancels current transmit session.")]
		void CancelTransmitVirtualMachineConfigurationFile(string fileTransmitSessionId);

		/// <summary>
		/// This is a REST service handler for getting virtual machine WMI settings objects.
		/// </summary>
		/// <remarks>It is mapped to the HTTP GET method with the given URI template.</remarks>
		/// <param name="virtualMachineId">Virtual machine id</param>
		/// <returns>HyperVVirtualMachineWmiSettingCollection object</returns>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(UriTemplate = "/systemSettingData/{virtualMachineId}", Method = "GET")]
		[Description("Gets virtual machine WMI settings objects")]
		HyperVVirtualMachineWmiSettingCollection GetVirtualMachineSystemSettingsData(string virtualMachineId);

		/// <summary>
		/// This is a REST service handler for updating virtual machine WMI settings objects
		/// </summary>
		/// <remarks>It is mapped to the HTTP POST method with the given URI template.</remarks>
		/// <param name="virtualMachineId">Virtual machine id</param>
		/// <param name="settings">HyperVVirtualMachineWmiSettingCollection object</param>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(UriTemplate = "/updateSystemSettingData/{virtualMachineId}/", Method = "POST")]
		[Description("Updates virtual machine WMI settings objects")]
		void SetVirtualMachineSystemSettingsData(string virtualMachineId, HyperVVirtualMachineWmiSettingCollection settings);
	}
}
