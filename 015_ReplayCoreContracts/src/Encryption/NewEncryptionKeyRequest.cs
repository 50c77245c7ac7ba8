using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Encryption
{
	/// <summary>
	/// The request with data for creation of the new vault
	/// </summary>
	[DataContract(Name = "newKeyRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class NewEncryptionKeyRequest
	{
		/// <summary>
		/// Name of the new-key.
		/// </summary>
		[DataMember(Name = "name")]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the comment.
		/// </summary>
		[DataMember(Name = "comment")]
		public string Comment { get; set; }

		/// <summary>
		/// Gets or sets the passphrase.
		/// </summary>
		[DataMember(Name = "passphrase")]
		public string Passphrase { get; set; }
	}
}
