/*
 * Data contract for three agent toggles, with defaults set in the constructor. EmitDefaultValue =
 * true writes each flag even when it is false, so readers always see all three. A serializer that
 * skips constructors, as DataContractSerializer does, reads a missing flag as false.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Exchange
{
	[Serializable]
	[DataContract(Namespace = Constant.ApiNamespace, Name = "exchangeServerSettings")]
	public class AgentExchangeServerSettings
	{
		public AgentExchangeServerSettings()
		{
			EnableAutomaticMountabilityCheck = false;
			EnableNightlyChecksumCheck = false;
			// Log truncation is the only one of the three flags on by default.
			EnableNightlyLogTruncation = true;
		}

		[DataMember(EmitDefaultValue = true, Name = "enableAutomaticMountabilityCheck")]
		public bool EnableAutomaticMountabilityCheck { get; set; }

		[DataMember(EmitDefaultValue = true, Name = "enableNightlyChecksumCheck")]
		public bool EnableNightlyChecksumCheck { get; set; }

		[DataMember(EmitDefaultValue = true, Name = "enableNightlyLogTruncation")]
		public bool EnableNightlyLogTruncation { get; set; }
	}
}
