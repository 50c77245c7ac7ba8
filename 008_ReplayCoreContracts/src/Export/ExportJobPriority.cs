/*
 * Priorities from 0 to 10 with aliases: Highest is 1, Default 5 and Lowest 10.
 */
namespace Replay.Core.Contracts.Export
{
	public enum ExportJobPriority
	{
		Immediate = 0,
		One = 1,
		Highest = 1,
		Two = 2,
		Three = 3,
		Four = 4,
		Default = 5,
		Five = 5,
		Six = 6,
		Seven = 7,
		Eight = 8,
		Nine = 9,
		Ten = 10,
		Lowest = 10
	}
}
