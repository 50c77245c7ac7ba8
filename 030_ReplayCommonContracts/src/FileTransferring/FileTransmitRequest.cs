using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.FileTransferring
{
	/// <summary>
	/// Describes file transmit request
	/// </summary>
	[DataContract(Name = "fileTransmitRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class FileTransmitRequest
	{
		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		/// <value>The name of the file.</value>
		[DataMember(Name = "fileName")]
		public string FileName{get;set;}

		/// <summary>
		/// Gets or sets a value indicating whether file from hyperv configuration should be transmitted.
		/// </summary>
		/// <value>True if file from hyperv configuration should be transmitted, false otherwise.</value>
		[DataMember(Name = "isHyperVConfigurationFile")]
		public bool IsHyperVConfigurationFile { get; set; }
	}
}
