/*
 * An immutable value holding a key's id, encrypted key text, name and comment, compared by all
 * four fields.
 */
namespace Cloud.DRaaS.Common.Contracts.Encryption
{
	public class EncryptionKeyInfo
	{
		public EncryptionKeyInfo(string keyId, string encryptedKey, string name, string comment)
		{
			Id = keyId;
			Name = name;
			Comment = comment;
			EncryptedKey = encryptedKey;
		}

		public string EncryptedKey { get; }
		public string Name { get; }
		public string Comment { get; }
		public string Id { get; }

		public override bool Equals(object obj)
		{
			var key = obj as EncryptionKeyInfo;
			return key != null
			       && key.EncryptedKey == EncryptedKey
			       && key.Name == Name
			       && key.Comment == Comment
			       && key.Id == Id;
		}

		public override int GetHashCode()
		{
			// Hashing only EncryptedKey and Id stays consistent with Equals, because equal objects
			// always share both values.
			return EncryptedKey.GetHashCode() ^ Id.GetHashCode();
		}
	}
}
