using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Encryption
{
	/// <summary>
	/// An encryption key with its key data, as exported from one core and imported into another.
	/// </summary>
	[DataContract(Name = "exportedKey", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class ExportedKey : EncryptionKeyPrivate
	{
	}
}
