/*
 * Seed job direction stored in SeedJob.SeedType; no manifest strings here.
 */
namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
	public enum SeedJobType
	{
		Import,
		Export
	}
}
