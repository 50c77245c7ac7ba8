/*
 * Five segment recycle actions; None is 0, so it is the default value.
 */
namespace Replay.Core.Contracts.Backup
{
	public enum SegmentRecycleAction
	{
		None,
		DoNotReuse,
		ReplaceThisCore,
		EraseCompletely,
		Incremental
	}
}
