namespace Replay.Common.Implementation.ReplayEngine.Message
{
    /// <summary>
    /// Represents a struct containing the start and size of a block of modified data
    /// </summary>
    public struct ModifiedBlock
    {
        /// <summary>
        /// Start and Size are both 64-bit, so offsets and lengths beyond 4 GB fit.
        /// </summary>
        public ulong Start;
        public ulong Size;
    }
}
