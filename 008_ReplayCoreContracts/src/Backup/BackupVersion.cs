/*
 * Two backup version values; Version1 is 0, so it is the default.
 */
namespace Replay.Core.Contracts.Backup
{
	public enum BackupVersion
	{
		Version1,
		Version2
	}
}
