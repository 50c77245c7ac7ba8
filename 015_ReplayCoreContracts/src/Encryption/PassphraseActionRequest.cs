using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Encryption
{
	/// <summary>
	/// Base class for passphrase action requests
	/// </summary>
	[DataContract(Name = "passphraseActionRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public abstract class PassphraseActionRequest
	{
		/// <summary>
		/// Gets or sets the key identifier.
		/// </summary>
		[DataMember(Name = "keyId")]
		public string KeyId { get; set; }

		/// <summary>
		/// Gets or sets the new passphrase.
		/// </summary>
		[DataMember(Name = "newPassphrase")]
		public string Passphrase { get; set; }
	}
}
