/*
 * Subtype of the security configuration that adds a stored passphrase beside the base passphrase,
 * serialized under its own contract name.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	[Serializable]
	[DataContract(
	Name = "o3ePhantomSecurityConfigurationUpdated",
	Namespace = "http://backupvendor.example/management/api/2010/05"
)]
	public class O3ESecurityConfigurationUpdated : O3ESecurityConfiguration
	{
		[DataMember(Name = "storedPassphrase")]
		public string StoredPassphrase { get; set; }
	}
}
