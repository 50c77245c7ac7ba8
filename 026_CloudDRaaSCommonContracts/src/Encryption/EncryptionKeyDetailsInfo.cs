/*
 * Carries an encryption key's composite id, name, comment, unlocked state and optional UTC expiry
 * as a data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Encryption
{
	[DataContract]
	public class EncryptionKeyDetailsInfo
	{
		[DataMember] public EncryptionSecretKeyId Id { get; set; }
		[DataMember] public string Name { get; set; }
		[DataMember] public string Comment { get; set; }
		[DataMember] public bool Unlocked { get; set; }
		[DataMember] public DateTime? ExpireDateUtc { get; set; }
	}
}
