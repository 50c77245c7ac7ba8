namespace Cloud.DRaaS.Common.StorageService.Common
{
    /// <summary>
    /// Block alignment of file ranges.
    /// </summary>
    public static class DataExtensions
    {
        /// <summary>
        /// Widens a range to whole blocks: the offset rounds down and the end rounds up to the block size.
        /// </summary>
        public static void GetAlignedOffsetAndLength(this ulong offset, uint length, out ulong alignedOffset, out uint alignedLength, uint blockSize)
        {
            alignedOffset = offset - offset % blockSize;
            ulong end = offset + length;
            ulong alignedEnd = (end + blockSize - 1) / blockSize * blockSize;
            alignedLength = (uint)(alignedEnd - alignedOffset);
        }
    }
}
