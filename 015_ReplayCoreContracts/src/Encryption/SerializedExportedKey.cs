using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Encryption
{
	/// <summary>
	/// Class to serialize key as data contract
	/// </summary>
	[DataContract(Name = "serExportedKey", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class SerializedExportedKey
	{
		/// <summary>
		/// Gets or sets bytes.
		/// </summary>
		[DataMember(Name = "bytes")]
		public byte[] Bytes { get; set; }
	}
}
