/*
 * Data contract that carries a core protection method and a passphrase. The KnownType entry lets
 * an O3ESecurityConfigurationUpdated instance be read wherever this base type is declared.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	[KnownType(typeof(O3ESecurityConfigurationUpdated)), Serializable]
	[DataContract(
		Name = "o3ePhantomSecurityConfiguration",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class O3ESecurityConfiguration
	{
		[DataMember(Name = "coreProtectionMethod")]
		public CoreProtectionMethod CoreProtectionMethod { get; set; }
		[DataMember(Name = "passphrase")]
		public string Passphrase { get; set; }
	}
}
