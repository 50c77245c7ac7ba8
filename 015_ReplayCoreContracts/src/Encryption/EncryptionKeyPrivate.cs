using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Encryption
{
	/// <summary>
	/// Class representing encryption key.
	/// </summary>
	[DataContract(Name = "encryptionKey", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class EncryptionKeyPrivate : EncryptionKeyInfo
	{
		/// <summary>
		/// Gets or sets key data.
		/// </summary>
		[DataMember(Name = "keydata")]
		public byte[] KeyData { get; set; }
	}
}
