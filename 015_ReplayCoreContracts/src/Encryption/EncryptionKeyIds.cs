using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Encryption
{
	/// <summary>
	/// Class representing collection of encryption key ids.
	/// </summary>
	[DataContract(Name = "keyidcollection", Namespace = "http://backupvendor.example/management/api/2010/05")]
	public class EncryptionKeyIds
	{
		/// <summary>
		/// Starts with an empty list, but the serializer skips this constructor and a missing
		/// element leaves it null.
		/// </summary>
		public EncryptionKeyIds()
		{
			KeyIds = new Collection<string>();
		}

		/// <summary>
		/// Gets or sets list of key ids.
		/// </summary>
		[DataMember(Name = "keyids")]
		public Collection<string> KeyIds { get; set; } 
	}
}
