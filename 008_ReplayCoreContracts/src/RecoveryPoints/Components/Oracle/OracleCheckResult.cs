using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Core.Contracts.Oracle.IntegrityCheck;
using System.Collections.Generic;
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Oracle
{
	/// <summary>
	/// Oracle database check result.
	/// </summary>
	[DataContract(Name = "oracleCheckResult", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class OracleCheckResult
	{
		/// <summary>
		/// States.
		/// </summary>
		[DataMember(Name = "flags", Order = 1)]
		public OracleCheckFlags Flags { get; set; }

		/// <summary>
		/// Integrity check results per each file.
		/// </summary>
		[DataMember(Name = "integrityCheckResults", Order = 2)]
		public Dictionary<OracleDataFile, OracleDataIntegrityCheckResult> IntegrityCheckResults { get; set; }

		/// <summary>
		/// Last error.
		/// </summary>
		[DataMember(Name = "lastError", Order = 3)]
		public ServerError LastError { get; set; }

		/// <summary>
		/// Converts to recovery point check component states.
		/// </summary>
		public RecoveryPointComponentStates ToRecoveryPointComponentStates()
		{
			var result = RecoveryPointComponentStates.None;

			// Same mapping as the SQL result: failed overrides passed, and neither flag set means
			// checks are still required.
			if ((Flags & OracleCheckFlags.IntegrityCheckPassed) != 0)
			{
				result &= ~RecoveryPointComponentStates.PassedChecks;
				result |= RecoveryPointComponentStates.PassedOracleIntegrityCheck;
				result |= RecoveryPointComponentStates.PassedChecks;
			}

			if ((Flags & OracleCheckFlags.IntegrityCheckFailed) != 0)
			{
				// Removes the pass bit when both flags are set; the FailedChecks bit is added
				// alongside.
				result &= ~RecoveryPointComponentStates.PassedOracleIntegrityCheck;
				result |= RecoveryPointComponentStates.FailedOracleIntegrityCheck;
				result |= RecoveryPointComponentStates.FailedChecks;
			}

			if ((Flags & OracleCheckFlags.IntegrityCheckPassed) == 0 &&
				(Flags & OracleCheckFlags.IntegrityCheckFailed) == 0)
			{
				// The RMAN flags do not count here; only the integrity flags decide the reported
				// state.
				result |= RecoveryPointComponentStates.RequiredChecks;
			}

			return result;
		}

		/// <summary>
		/// Sets integrity check passed state.
		/// </summary>
		public void SetIntegrityCheckPassedState()
		{
			// Passed and failed are kept exclusive so that the summary never sees both.
			Flags &= ~(OracleCheckFlags.IntegrityCheckFailed);
			Flags |= OracleCheckFlags.IntegrityCheckPassed;
		}

		/// <summary>
		/// Sets integrity check failed state.
		/// </summary>
		public void SetIntegrityCheckFailedState()
		{
			Flags &= ~(OracleCheckFlags.IntegrityCheckPassed);
			Flags |= OracleCheckFlags.IntegrityCheckFailed;
		}

		/// <summary>
		/// Sets RMAN check result state.
		/// </summary>
		public void SetRmanCheckResult(OracleCheckFlags result)
		{
			// Clears both RMAN bits before adding the given ones, so result should hold only RMAN
			// flags; any other bits passed in are added unchanged.
			Flags &= ~(OracleCheckFlags.RmanCheckPassed | OracleCheckFlags.RmanCheckFailed);
			Flags |= result;
		}
	}
}
