/*
 * Records the outcomes of the Exchange mount and checksum checks as flags, along with the last
 * server error, and maps them onto recovery point component states. Each Set...State method clears
 * the other two flags of its own check before setting its flag, so right after the call that check
 * holds exactly one of Passed, Failed or Attempted. ToRecoveryPointComponentStates merges the
 * per-check results of MountCheckState and ChecksumCheckState, then rolls them up into overall
 * passed or failed bits; the Attempted flags are never read there.
 */
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Exchange
{
	/// <summary>
	/// Exchange check results.
	/// </summary>
	[DataContract(Name = "exchangeCheckResults", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ExchangeCheckResults
	{
		/// <summary>
		/// States.
		/// </summary>
		[DataMember(Name = "flags", Order = 1)]
		public ExchangeCheckFlags Flags { get; set; }

		/// <summary>
		/// Last error.
		/// </summary>
		[DataMember(Name = "lastError", Order = 2)]
		public ServerError LastError { get; set; }

		/// <summary>
		/// Set a Exchange checksum check passed state.
		/// </summary>
		public void SetExchangeChecksumCheckPassedState()
		{
			// Only the three checksum flags are touched; the mount flags and any other bits in
			// Flags are left as they were.
			Flags &= ~(ExchangeCheckFlags.ChecksumCheckFailed);
			Flags &= ~(ExchangeCheckFlags.ChecksumCheckAttempted);
			Flags |= ExchangeCheckFlags.ChecksumCheckPassed;
		}

		/// <summary>
		/// Set a Exchange checksum check failed state.
		/// </summary>
		public void SetExchangeChecksumCheckFailedState()
		{
			Flags &= ~(ExchangeCheckFlags.ChecksumCheckPassed);
			Flags &= ~(ExchangeCheckFlags.ChecksumCheckAttempted);
			Flags |= ExchangeCheckFlags.ChecksumCheckFailed;
		}

		/// <summary>
		/// Set a Exchange checksum check attempted state.
		/// </summary>
		public void SetExchangeChecksumCheckAttemptedState()
		{
			Flags &= ~(ExchangeCheckFlags.ChecksumCheckFailed);
			Flags &= ~(ExchangeCheckFlags.ChecksumCheckPassed);
			Flags |= ExchangeCheckFlags.ChecksumCheckAttempted;
		}

		/// <summary>
		/// Set a Exchange mount check passed state.
		/// </summary>
		public void SetExchangeMountCheckPassedState()
		{
			Flags &= ~(ExchangeCheckFlags.MountCheckAttempted);
			Flags &= ~(ExchangeCheckFlags.MountCheckFailed);
			Flags |= ExchangeCheckFlags.MountCheckPassed;
		}

		/// <summary>
		/// Set a Exchange mount check failed state.
		/// </summary>
		public void SetExchangeMountCheckFailedState()
		{
			Flags &= ~(ExchangeCheckFlags.MountCheckPassed);
			Flags &= ~(ExchangeCheckFlags.MountCheckAttempted);
			Flags |= ExchangeCheckFlags.MountCheckFailed;
		}

		/// <summary>
		/// Set a Exchange mount check attempted state.
		/// </summary>
		public void SetExchangeMountCheckAttemptedState()
		{
			Flags &= ~(ExchangeCheckFlags.MountCheckPassed);
			Flags &= ~(ExchangeCheckFlags.MountCheckFailed);
			Flags |= ExchangeCheckFlags.MountCheckAttempted;
		}

		/// <summary>
		/// Converts to recovery point check component states.
		/// </summary>
		public RecoveryPointComponentStates ToRecoveryPointComponentStates()
		{
			// Only the mount step can add RequiredChecks; an unrun checksum check adds nothing.
			var result = RecoveryPointComponentStates.None;
			result |= MountCheckState(Flags);
			result |= ChecksumCheckState(Flags);

			// Example: mount not run and checksum passed gives RequiredChecks |
			// PassedExchangeChecksumCheck from the two steps, and this block swaps RequiredChecks
			// for PassedChecks.
			if ((result & RecoveryPointComponentStates.PassedExchangeMountabilityCheck) != 0 ||
				(result & RecoveryPointComponentStates.PassedExchangeChecksumCheck) != 0)
			{
				result &= ~RecoveryPointComponentStates.RequiredChecks;
				result |= RecoveryPointComponentStates.PassedChecks;
			}

			// This block runs after the passed rule so that a failure wins. With mount passed and
			// checksum failed, the result keeps both per-check bits and has FailedChecks instead
			// of PassedChecks. With mount unrun and checksum failed, RequiredChecks stays set
			// beside FailedChecks.
			if ((result & RecoveryPointComponentStates.FailedExchangeMountabilityCheck) != 0 ||
				(result & RecoveryPointComponentStates.FailedExchangeChecksumCheck) != 0)
			{
				result &= ~RecoveryPointComponentStates.PassedChecks;
				result |= RecoveryPointComponentStates.FailedChecks;
			}

			return result;
		}

		/// <summary>
		/// Passed alone gives the passed bit, Failed alone gives the failed bit, neither gives
		/// RequiredChecks, and both set gives None.
		/// </summary>
		private static RecoveryPointComponentStates MountCheckState(ExchangeCheckFlags flags)
		{
			var result = RecoveryPointComponentStates.None;

			if ((flags & ExchangeCheckFlags.MountCheckPassed) != 0 &&
				(flags & ExchangeCheckFlags.MountCheckFailed) == 0)
			{
				result |= RecoveryPointComponentStates.PassedExchangeMountabilityCheck;
			}

			if ((flags & ExchangeCheckFlags.MountCheckPassed) == 0 &&
				(flags & ExchangeCheckFlags.MountCheckFailed) != 0)
			{
				result |= RecoveryPointComponentStates.FailedExchangeMountabilityCheck;
			}

			if ((flags & ExchangeCheckFlags.MountCheckPassed) == 0 &&
				(flags & ExchangeCheckFlags.MountCheckFailed) == 0)
			{
				result |= RecoveryPointComponentStates.RequiredChecks;
			}

			return result;
		}

		/// <summary>
		/// Works like MountCheckState, except that having neither flag set yields None rather than
		/// RequiredChecks.
		/// </summary>
		private static RecoveryPointComponentStates ChecksumCheckState(ExchangeCheckFlags flags)
		{
			var result = RecoveryPointComponentStates.None;

			if ((flags & ExchangeCheckFlags.ChecksumCheckPassed) != 0 &&
				(flags & ExchangeCheckFlags.ChecksumCheckFailed) == 0)
			{
				result |= RecoveryPointComponentStates.PassedExchangeChecksumCheck;
			}

			if ((flags & ExchangeCheckFlags.ChecksumCheckPassed) == 0 &&
				(flags & ExchangeCheckFlags.ChecksumCheckFailed) != 0)
			{
				result |= RecoveryPointComponentStates.FailedExchangeChecksumCheck;
			}

			return result;
		}
	}
}
