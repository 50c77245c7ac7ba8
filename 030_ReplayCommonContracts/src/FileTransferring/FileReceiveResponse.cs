using System.Runtime.Serialization;

namespace Replay.Common.Contracts.FileTransferring
{
	/// <summary>
	/// Describes the response on the receive file request
	/// </summary>
	[DataContract(Name = "fileReceiveResponse", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class FileReceiveResponse
	{
		/// <summary>
		/// Gets or sets the file receive session id.
		/// </summary>
		/// <value>The file receive session id.</value>
		[DataMember(Name = "fileReceiveSessionId")]
		public string FileReceiveSessionId { get; set; }
	}
}
