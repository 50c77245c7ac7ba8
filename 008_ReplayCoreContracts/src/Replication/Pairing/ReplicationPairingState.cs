/*
 * Replication pairing states with localized names from CoreContractsEnumLocalization, numbered 0
 * to 7 in listing order. This is not a Flags enum, so a value holds exactly one state.
 */
namespace Replay.Core.Contracts.Replication.Pairing
{
	using System.ComponentModel.DataAnnotations;
	using Replay.Core.Contracts.Resources;

	public enum ReplicationPairingState
	{
		/// <summary>
		/// Unknown is 0, so an unassigned value reads as Unknown.
		/// </summary>
		[Display(Name = "ReplicationPairingState_Unknown", ResourceType = typeof(CoreContractsEnumLocalization))]
		Unknown,

		[Display(Name = "ReplicationPairingState_Pending", ResourceType = typeof(CoreContractsEnumLocalization))]
		Pending,

		[Display(Name = "ReplicationPairingState_Denied", ResourceType = typeof(CoreContractsEnumLocalization))]
		Denied,

		[Display(Name = "ReplicationPairingState_Deleted", ResourceType = typeof(CoreContractsEnumLocalization))]
		Deleted,

		[Display(Name = "ReplicationPairingState_Established", ResourceType = typeof(CoreContractsEnumLocalization))]
		Established,

		[Display(Name = "ReplicationPairingState_Suspended", ResourceType = typeof(CoreContractsEnumLocalization))]
		Suspended,

		[Display(Name = "ReplicationPairingState_Ignored", ResourceType = typeof(CoreContractsEnumLocalization))]
		Ignored,

		/// <summary>
		/// Failover is 7; adding new states after it keeps the existing numbers.
		/// </summary>
		[Display(Name = "ReplicationPairingState_Failover", ResourceType = typeof(CoreContractsEnumLocalization))]
		Failover
	}
}
