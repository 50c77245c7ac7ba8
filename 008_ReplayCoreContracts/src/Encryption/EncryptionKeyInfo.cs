/*
 * A data contract that summarizes one encryption key: its id, status, name, comment, lock flag and
 * optional unlock expiry. Its typed equality looks at the id alone.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Encryption
{
	[DataContract(Namespace = ProvisioningNamespaces.ApiNamespace, Name = "encryptionKeyBasic")]
	public class EncryptionKeyInfo: IEquatable<EncryptionKeyInfo>
	{
		[DataMember(Name = "id")]
		public string Id { get; set; }

		[DataMember(Name = "status")]
		public EncryptionKeyStatus Status { get; set; }
		
		[DataMember(Name = "name")]
		public string Name { get; set; }
		
		[DataMember(Name = "comment")]
		public string Comment { get; set; }
		
		/// <summary>
		/// Lock status true- for "cache until the portal restarts".
		/// </summary>
		[DataMember(Name = "isLocked")]
		public bool IsLocked { get; set; }
		
		[DataMember(Name = "unlockExpirationTime")]
		public DateTime? UnlockExpiration { get; set; }

	    /// <summary>
	    /// Equal when the Id strings match, whatever the status, name or lock state; null is never
	    /// equal, and two null Ids count as equal.
	    /// </summary>
	    public bool Equals(EncryptionKeyInfo other)
	    {
	        return other != null && Id == other.Id;
	    }
	}
}
