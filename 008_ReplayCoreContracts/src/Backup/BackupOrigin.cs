/*
 * Two backup origin values; Replay is 0, so it is the default.
 */
namespace Replay.Core.Contracts.Backup
{
	public enum BackupOrigin
	{
		Replay,
		MigrationTool
	}
}
