/*
 * Names one encryption key, by composite id, on one core for a lock operation.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Encryption
{
	[DataContract]
	public class LockEncryptionKeyRequest
	{
		[DataMember]
		public EncryptionSecretKeyId EncryptionKeyId { get; set; }

		[DataMember]
		public Guid CoreId { get; set; }
	}
}
