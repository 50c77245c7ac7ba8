namespace Replay.Agent.Implementation.Transfer
{
    /// <summary>
    /// Sizes shared by the transfer code.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Bytes per block of the driver's change bitmaps, one bit a block.
        /// </summary>
        public const uint RepositorySectorSize = 8192;
    }
}
