namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System;

    /// <summary>
    /// From O3EFileSystem/Data/Client/StorageImage.h<br/>
    /// Controls properties of the storage opened.
    /// </summary>
    [Flags]
    public enum StorageOpenModes
    {
        /// <summary>
        /// Do not set any of the following properties:
        /// </summary>
        None = 0,

        /// <summary>
        /// Create the image, if it does not exist
        /// </summary>
        Create = 1,

        /// <summary>
        /// Open in ReadOnly mode, can be used with readonly medium (CD, read only network mounted directory). Image content cannot be changed later.
        /// </summary>
        ReadOnly = 2,

        /// <summary>
        /// Open image in ReadWrite mode, this is default mode for storage
        /// </summary>
        ReadWrite = 4,

        /// <summary>
        /// Read only special SCIDs
        /// </summary>
        ReadOnlySpecial = 8,

        /// <summary>
        /// Open in ReadWrite mode, create a new version, Even if the image's current version has no changes.
        /// </summary>
        ReadWriteSpecial = 16,

        /// <summary>
        /// Open in ReadWrite mode to resume a not completed ReadWriteSpecial
        /// </summary>
        ReadWritePartial = 32,

        Read = ReadOnly,
        Write = ReadWrite,
        RawWrite = ReadWrite,
        Partial = ReadWritePartial,
        Special = ReadOnlySpecial,
        WritableSnapshot = ReadWriteSpecial,
    }
}
