/*
 * Asks for information on one encryption key, identified by its composite id, on one core.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Encryption
{
	[DataContract]
	public class GetEncryptionKeyInfoRequest
	{
		[DataMember]
		public Guid CoreId { get; set; }
		[DataMember]
		public EncryptionSecretKeyId EncryptionKeyId { get; set; }
	}
}
