namespace Replay.Logging
{
    /// <summary>
    ///     NLog target settings
    /// </summary>
    public class TargetSettings
    {
        /// <summary>
        ///     Gets or sets the maximum number of archive files that should be kept.
        /// </summary>
        public int MaxArchiveFiles { get; set; }

        /// <summary>
        ///     Gets or sets the archive above this size in bytes.
        /// </summary>
        public long ArchiveAboveSize { get; set; }
    }
}
