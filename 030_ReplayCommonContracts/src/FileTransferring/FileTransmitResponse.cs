using System.Runtime.Serialization;

namespace Replay.Common.Contracts.FileTransferring
{
	/// <summary>
	/// Describes file transmit request response
	/// </summary>
	[DataContract(Name = "fileTransmitResponse", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class FileTransmitResponse
	{
		/// <summary>
		/// Gets or sets the file transmit session id.
		/// </summary>
		/// <value>The file transmit session id.</value>
		[DataMember(Name = "fileTransmitSessionId")]
		public string FileTransmitSessionId{get;set;}

		/// <summary>
		/// Gets or sets the size of the file.
		/// </summary>
		/// <value>The file size.</value>
		[DataMember(Name = "fileSize")]
		public ulong FileSize{get;set;}

		/// <summary>
		/// Gets or sets the MD5 hash of the file.
		/// </summary>
		/// <value>The MD5 hash.</value>
		[DataMember(Name = "md5Hash")]
		public string MD5Hash { get; set; }
	}
}
