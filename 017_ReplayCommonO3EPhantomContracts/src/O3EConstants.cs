namespace Replay.Common.O3E.Phantom.Contracts
{
    /// <summary>
    /// Sizes and limits shared by the repository's users.
    /// </summary>
    public static class O3EConstants
    {
        /// <summary>
        /// Size of an encrypted on-disk block: one 8192-byte record and its metadata.
        /// </summary>
        public const uint BlockSize = 8192 + RecordMetadataSize;

        /// <summary>
        /// Size of the metadata stored with each encrypted record.
        /// </summary>
        public const uint RecordMetadataSize = 64;

        public const ushort WaitServiceToStartTimeoutMinutes = 10;
    }
}
