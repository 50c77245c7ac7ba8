using System;
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.FileTransferring;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Agent.Contracts.Exchange
{
	/// <summary>
	/// WCF contract interface implemented by a class which implements the management interface on top of the protection service.
	/// </summary>
	[ServiceContract(Namespace = Namespaces.ContractInterfacesNamespace)]
	[Description("Provides possibility to upload MS Exchange DLLs to Core.")]
	[ManagementServiceAttribute("exchangedll/")]
	public interface IExchangeManagement
	{
		/// <summary>
		/// This is a REST service handler for starting a file transmit session.
		/// </summary>
		/// <remarks>It is mapped to the HTTP POST method with the given URI template.</remarks>
		/// <param name="fileTransmitRequest">File transmit request</param>
		/// <returns>The file transmit response</returns>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(UriTemplate = "newsession/", Method = "POST")]
		[Description("Starts new file transmit session")]
		FileTransmitResponse StartNewFileTransmitSession(FileTransmitRequest fileTransmitRequest);

		/// <summary>
		/// This is a REST service handler for transmitting a part of a file in a stream.
		/// </summary>
		/// <remarks>It is mapped to the HTTP POST method with the given URI template.</remarks>
		/// <param name="fileTransmitSessionId">Session Id</param>
		/// <param name="bytesToRead">Bytes to read</param>
		/// <param name="dataStream">Data Stream</param>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(UriTemplate = "sessions/{fileTransmitSessionId}/data/{bytesToRead}", Method = "POST")]
		[Description("Reads data from agent in current transmit session.")]
		void ContinueTransmitFile(string fileTransmitSessionId, string bytesToRead, [ResponseStream] Stream dataStream);

		/// <summary>
		/// This is a REST service handler for ending a file transmit session.
		/// </summary>
		/// <remarks>It is mapped to the HTTP POST method with the given URI template.</remarks>
		/// <param name="fileTransmitSessionId">Session Id</param>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(UriTemplate = "sessions/{fileTransmitSessionId}/", Method = "POST")]
		[Description("Ends current transmit session.")]
		void EndTransmitFile(string fileTransmitSessionId);

		/// <summary>
		/// This is a REST service handler for cancelling a file transmit session.
		/// </summary>
		/// <remarks>It is mapped to the HTTP DELETE method with the given URI template.</remarks>
		/// <param name="fileTransmitSessionId">Session Id</param>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(UriTemplate = "sessions/{fileTransmitSessionId}/", Method = "DELETE")]
		[Description("Cancels current transmit session.")]
		void CancelTransmitFile(string fileTransmitSessionId);

		/// <summary>
		/// This is a REST service handler for getting information about MS Exchange dll.
		/// </summary>
		/// <remarks>It is mapped to the HTTP GET method with the given URI template.</remarks>
		/// <param name="fileName">The fileName, example: DefragCore.dll</param>
		/// <returns>The file it was requested.</returns>
		[FaultContract(typeof(ServerError))]
		[WebGet(UriTemplate = "{fileName}/")]
		[Description("Gets information about MS Exchange library.")]
		FileInformation GetExchangeDllInfo(string fileName);
	}
}
