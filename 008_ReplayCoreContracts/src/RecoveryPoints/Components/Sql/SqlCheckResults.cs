/*
 * Records the outcome of the SQL attachability check as flags, along with the last server error,
 * and turns it into recovery point component states. Each setter clears the opposite outcome and
 * the mount-failure bit before setting its own bits. When the failure setters are passed null,
 * they keep the earlier LastError.
 */
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Core.Contracts.RecoveryPoints.Components.Sql
{
	[DataContract(Name = "sqlCheckResults", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class SqlCheckResults
	{
		/// <summary>
		/// States.
		/// </summary>
		[DataMember(Name = "flags", Order = 1)]
		public SqlCheckFlags Flags { get; set; }

		/// <summary>
		/// Last error.
		/// </summary>
		[DataMember(Name = "lastError", Order = 2)]
		public ServerError LastError { get; set; }

		/// <summary>
		/// SQL instance attachability check passed state.
		/// </summary>
		public void SetSqlAttachabilityCheckPassedState()
		{
			// Clearing MountFailed means a pass leaves no trace of an earlier mount failure.
			Flags &= ~(SqlCheckFlags.AttachabilityCheckFailed);
			Flags &= ~(SqlCheckFlags.MountFailed);

			Flags |= SqlCheckFlags.AttachabilityCheckPassed;
		}

		/// <summary>
		/// SQL instance attachability check failed state.
		/// </summary>
		public void SetSqlAttachabilityCheckFailedState(ServerError exception)
		{
			Flags &= ~(SqlCheckFlags.AttachabilityCheckPassed);
			Flags &= ~(SqlCheckFlags.MountFailed);

			Flags |= SqlCheckFlags.AttachabilityCheckFailed;

			if (exception != null)
			{
				LastError = exception;
			}
		}

		/// <summary>
		/// SQL instance attachability check mount failed state.
		/// </summary>
		public void SetSqlAttachabilityCheckMountFailedState(ServerError exception)
		{
			// MountFailed is cleared and then set again, so the call always ends with MountFailed
			// and AttachabilityCheckFailed set. ToRecoveryPointComponentStates treats this as a
			// plain failure, since it reads only the two attachability bits.
			Flags &= ~(SqlCheckFlags.AttachabilityCheckPassed);
			Flags &= ~(SqlCheckFlags.MountFailed);

			Flags |= SqlCheckFlags.MountFailed;
			Flags |= SqlCheckFlags.AttachabilityCheckFailed;

			if (exception != null)
			{
				LastError = exception;
			}
		}

		/// <summary>
		/// Converts to component states.
		/// </summary>
		public RecoveryPointComponentStates ToRecoveryPointComponentStates()
		{
			var result = RecoveryPointComponentStates.None;

			if ((Flags & SqlCheckFlags.AttachabilityCheckPassed) != 0)
			{
				result &= ~RecoveryPointComponentStates.PassedChecks;
				result |= RecoveryPointComponentStates.PassedSqlAttachabilityCheck;
				result |= RecoveryPointComponentStates.PassedChecks;
			}

			// If both bits are set, the per-check bit becomes the failed one, but the PassedChecks
			// added in the previous step stays beside FailedChecks.
			if ((Flags & SqlCheckFlags.AttachabilityCheckFailed) != 0)
			{
				result &= ~RecoveryPointComponentStates.PassedSqlAttachabilityCheck;
				result |= RecoveryPointComponentStates.FailedSqlAttachabilityCheck;
				result |= RecoveryPointComponentStates.FailedChecks;
			}

			// With neither bit set, as on a fresh object, the result is only RequiredChecks.
			if ((Flags & SqlCheckFlags.AttachabilityCheckPassed) == 0 &&
				(Flags & SqlCheckFlags.AttachabilityCheckFailed) == 0)
			{
				result |= RecoveryPointComponentStates.RequiredChecks;
			}

			return result;
		}
	}
}
