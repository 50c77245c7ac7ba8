/*
 * Pairs a key id with a version, converts to and from the text form "id|version", and bases
 * equality and hashing on both parts.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Encryption
{
	[DataContract]
	public class EncryptionSecretKeyId
	{
		private const char Separator = '|';

		public EncryptionSecretKeyId(string id, string version)
		{
			Id = id;
			Version = version;
		}

		[DataMember]
		public string Id { get; set; }
		[DataMember]
		public string Version { get; set; }

		public static EncryptionSecretKeyId FromString(string encryptionKeyId)
		{
			// Expects a '|' in the text: "key|2" yields Id "key" and Version "2". Text without a
			// '|' makes split[1] throw IndexOutOfRangeException, and anything after a second '|'
			// is dropped.
			string[] split = encryptionKeyId.Split(Separator);
			return new EncryptionSecretKeyId(split[0], split[1]);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode() ^ Version.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			var encryptionSecretKeyId = obj as EncryptionSecretKeyId;
			return encryptionSecretKeyId != null
				&& encryptionSecretKeyId.Id == Id &&
					encryptionSecretKeyId.Version == Version;
		}

		public override string ToString()
		{
			return Id + Separator + Version;
		}
	}
}
