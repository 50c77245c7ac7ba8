namespace Replay.Common.Contracts.Oracle
{
    /// <summary>
    /// Sizes and markers shared by both ends of the Oracle backup stream, so both sides must agree
    /// on every value.
    /// </summary>
    public static class OracleConstants
    {
        /// <summary>
        /// The alignment size constant used for Oracle backup data.
        /// </summary>
        public const int RepositoryBlockSize = 8192;

        /// <summary>
        /// The alignment size constant used for aligning Oracle backup data
        /// to improve Rman performance.
        /// </summary>
        public const int RmanChunkSize = 256 * 1024;

        /// <summary>
        /// Specifies the buffer size the Rman client uses for making write requests.
        /// </summary>
        public const int WriteRequestBufferSize = 8 * 1024 * 1024;

        /// <summary>
        /// The size of the chunks used to populate AppRecovery's cache.
        /// </summary>
        public const uint LargeMemoryCacheChunkSize = 4u * 1024 * 1024;

        /// <summary>
        /// Port used by default when no other OraSbt port is configured.
        /// </summary>
        public const int DefaultOraSbtPort = 8887;

        /// <summary>
        /// Tag pairs that delimit the name, size and tag fields of an item; the end marker closes
        /// the stream.
        /// </summary>
        public const string EndOfStreamIdentifier = @"</END>";

        public const string OpenedNameIdentifier = @"<name>";

        public const string ClosedNameIdentifier = @"</name>";

        public const string OpenedSizeIdentifier = @"<size>";

        public const string ClosedSizeIdentifier = @"</size>";

        public const string OpenedTagIdentifier = @"<tag>";

        public const string ClosedTagIdentifier = @"</tag>";

        /// <summary>
        /// Fixed location of the OraSbt library on the machine.
        /// </summary>
        public const string OraSbtLibraryPath = @"C:\ProgramData\AppRecovery\OraSbt.dll";
    }
}
