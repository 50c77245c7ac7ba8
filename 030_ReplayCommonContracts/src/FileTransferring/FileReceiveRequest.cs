using System.Runtime.Serialization;

namespace Replay.Common.Contracts.FileTransferring
{
	/// <summary>
	/// Describes the request for receiving file
	/// </summary>
	[DataContract(Name = "fileReceiveRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class FileReceiveRequest
	{
		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		[DataMember(Name = "fileName")]
		public string FileName { get; set; }

		/// <summary>
		/// Gets or sets the MD5 hash of the file.
		/// </summary>
		[DataMember(Name = "md5Hash")]
		public string MD5Hash { get; set; }
	}
}
