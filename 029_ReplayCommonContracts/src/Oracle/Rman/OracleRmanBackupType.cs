namespace Replay.Common.Contracts.Oracle.Rman
{
	/// <summary>
	/// Represents RMAN backup type.
	/// </summary>
	public enum OracleRmanBackupType
	{
		/// <summary>
		/// Unknown backup type.
		/// </summary>
		Unknown = 0,

		/// <summary>
		/// Full RMAN backup.
		/// </summary>
		FullBackup = 1,

		/// <summary>
		/// Full backup containing level 0 image.
		/// </summary>
		Level0 = 2,

		/// <summary>
		/// Differential backup containing level 1 incremental image.
		/// </summary>
		Level1Differential = 3,

		/// <summary>
		/// Cumulative backup containing cumulative level 1 incremental image.
		/// </summary>
		Level1Cumulative = 4,
	}
}
