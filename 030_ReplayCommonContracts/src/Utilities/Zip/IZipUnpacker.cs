namespace Replay.Common.Contracts.Utilities.Zip
{
    /// <summary>
    /// Defines the methods of processing a zip archive.
    /// </summary>
    public interface IZipUnpacker
    {
        /// <summary>
        /// Unpacking archive file to the specified destination directory.
        /// </summary>
        /// <param name="archivePath">Archive file name.</param>
        /// <param name="destinationDirectory">Destination directory for put extracted files.</param>
        void UnpackArchive(string archivePath, string destinationDirectory);
    }
}
