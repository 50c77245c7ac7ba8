namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    /// <summary>
    /// From O3EFileSystem/Data/Client/StorageImage.h<br/>
    /// Defines the type of an archive/image.
    /// </summary>
    public enum StorageImageType
    {
        /// <summary>
        /// Values 1, 2 and 4 are powers of two, but the enum has no Flags attribute; treat a value
        /// as a single type, not a combination.
        /// </summary>
        None = 0,

        /// <summary>
        /// Base type of an archive.It contains all data.
        /// </summary>
        Base = 1,

        /// <summary>
        /// It contains only changes since the base image;
        /// </summary>
        Incremental = 2,

        /// <summary>
        /// Placeholder, future types
        /// </summary>
        Regular = 4,
    }
}
