/*
 * Rounds up or down to a multiple: 10 with 4 gives 12 up and 8 down, and a zero multiplier throws.
 */
namespace Replay.Common.Implementation.MathExtensions
{
	public static class MathExtensions
	{
		public static ulong CeilToMultiplierOf(ulong number, uint multiplier)
		{
			return number + (multiplier - (number % multiplier)) % multiplier;
		}

		public static ulong FloorToMultiplierOf(ulong number, uint multiplier)
		{
			return number - (number % multiplier);
		}
	}
}
