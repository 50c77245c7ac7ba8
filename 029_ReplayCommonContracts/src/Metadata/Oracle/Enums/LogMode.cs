namespace Replay.Common.Contracts.Metadata.Oracle.Enums
{
	/// <summary>
	/// Defines whether the database instance is an archive log database.
	/// </summary>
	public enum LogMode
	{
		/// <summary>
		/// The instance is a non-archive log database.
		/// </summary>
		NoArchiveLog = 0,

		/// <summary>
		/// The instance is an archive log database.
		/// </summary>
		ArchiveLog = 1,

		/// <summary>
		/// The instance is an archive log database with manual archiving.
		/// </summary>
		Manual = 2
	}
}
