using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Encryption
{
	/// <summary>
	/// The request with data for changing the encryption key passphrase
	/// </summary>
	[DataContract(Name = "changePassphraseRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class ChangePassphraseRequest : PassphraseActionRequest
	{
	}
}
