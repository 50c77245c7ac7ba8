namespace Replay.Common.Contracts.Oracle.Rman
{
	/// <summary>
	/// Represents RMAN database recovery type.
	/// </summary>
	public enum OracleDatabaseRecoveryType
	{
		/// <summary>
		/// Database recover type not specified.
		/// </summary>
		NotSpecified = 0,

		/// <summary>
		/// Database recover until the specified log sequence number (or default
		/// to the most recent log sequence number available in archived
		/// redo logs for this incarnation of the database).
		/// </summary>
		UntilSequenceNumber = 1,

		/// <summary>
		/// Database recover until the specified system change number
		/// (or default to the most recent SCN available in archived
		/// and online redo logs for this incarnation of the database).
		/// </summary>
		UntilScn = 2,

		/// <summary>
		/// Database recover until the specified time (or default to
		/// the most recent time available in archived and online redo logs
		/// for this incarnation of the database).
		/// </summary>
		UntilTime = 3
	}
}
