/*
 * License states of an agent as combinable bits, each with a localized name. NotRegistered is 0,
 * the empty set, so a value equals it only when no other bit is set. HasFlag(NotRegistered) is
 * true for any value.
 */
namespace Replay.Core.Contracts.Licensing
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using Replay.Core.Contracts.Resources;

	[Flags]
	public enum AgentLicenseStates
	{
		[Display(Name = "AgentLicenseStates_NotRegistered", ResourceType = typeof(CoreContractsEnumLocalization))]
		NotRegistered = 0,

		[Display(Name = "AgentLicenseStates_Active", ResourceType = typeof(CoreContractsEnumLocalization))]
		Active = 1 << 0,

		[Display(Name = "AgentLicenseStates_Inactive", ResourceType = typeof(CoreContractsEnumLocalization))]
		Inactive = 1 << 1,

		[Display(Name = "AgentLicenseStates_LicenseExpired", ResourceType = typeof(CoreContractsEnumLocalization))]
		LicenseExpired = 1 << 2,

		[Display(Name = "AgentLicenseStates_TrialExpired", ResourceType = typeof(CoreContractsEnumLocalization))]
		TrialExpired = 1 << 3,

		[Display(Name = "AgentLicenseStates_Blocked", ResourceType = typeof(CoreContractsEnumLocalization))]
		Blocked = 1 << 4,

		[Display(Name = "AgentLicenseStates_BlockedByGarneNor", ResourceType = typeof(CoreContractsEnumLocalization))]
		BlockedByGarneNor = 1 << 5,

		/// <summary>
		/// TrialStarted is 64; a combined value such as Active | TrialStarted is 65.
		/// </summary>
		[Display(Name = "AgentLicenseStates_TrialStarted", ResourceType = typeof(CoreContractsEnumLocalization))]
		TrialStarted = 1 << 6
	}
}
