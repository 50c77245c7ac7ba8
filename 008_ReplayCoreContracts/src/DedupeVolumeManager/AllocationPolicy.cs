/*
 * Sequential is 1 and Striped is 2; no member has the default value 0.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
	public enum AllocationPolicy
	{
		Sequential = 1,
		Striped
	}
}
