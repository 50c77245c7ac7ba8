using System;

namespace Replay.Common.Implementation.Drivers
{
    /// <summary>
    /// Linux file system bitmap information
    /// </summary>
    public class FsInfoLinux
    {
        public FsInfoLinux()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other">The instance to copy from.</param>
        public FsInfoLinux(FsInfoLinux other)
        {
            // A null source leaves every property at its default value instead of throwing.
            if (other == null)
            {
                return;
            }

            FsType = other.FsType;
            BlockSize = other.BlockSize;
            BlockCount = other.BlockCount;

            // The bitmap is deep copied, so the two instances never share one array.
            if (other.FsBitmap != null)
            {
                FsBitmap = new byte[other.FsBitmap.Length];
                other.FsBitmap.CopyTo(FsBitmap, 0);
            }
        }

        /// <summary>
        /// File system type (ex. ext2, ntfs)
        /// </summary>
        public string FsType { get; set; }
        /// <summary>
        /// File system internal block size
        /// </summary>
        public uint BlockSize { get; set; }
        /// <summary>
        /// File system internal blocks count
        /// </summary>
        public ulong BlockCount { get; set; }
        /// <summary>
        /// The file system internal bitmap
        /// </summary>
        public byte[] FsBitmap { get; set; }
    }
}
