/*
 * Rounds a number up or down to a multiple of a nonzero multiplier; for 10 and 4, ceiling gives 12
 * and floor gives 8.
 */
namespace Replay.Common.O3E.Phantom.Implementation
{
    public static class MathExtensions
    {
        public static ulong CeilToMultiplierOf(ulong number, uint multiplier)
        {
            return number + ((multiplier - (number % multiplier)) % multiplier);
        }

        public static ulong FloorToMultiplierOf(ulong number, uint multiplier)
        {
            return number - (number % multiplier);
        }
    }
}
