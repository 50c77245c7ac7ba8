namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.Globalization;
    
    /// <summary>
    /// Represents sufficient information to allow the dedupe volume manager to construct a file system within a volume.
    /// </summary>
    public class FileSystemDescriptor
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the data path.
        /// </summary>
        /// <value>
        /// The data path.
        /// </value>
        public string DataPath { get; set; }

        /// <summary>
        /// Gets or sets the dedupe volume-assigned file system ID.
        /// </summary>
        /// <value>
        /// The file system ID.
        /// </value>
        public UInt16 FileSystemDeviceId { get; set; }

        /// <summary>
        /// Gets or sets the metadata path.
        /// </summary>
        /// <value>
        /// The metadata path.
        /// </value>
        public string MetadataPath { get; set; }


        /// <summary>
        /// Gets or sets the file system write caching policy
        /// </summary>
        /// <value>
        /// The caching policy
        /// </value>
        public WriteCachingPolicy WriteCachingPolicy { get; set; }

        /// <summary>
        /// Gets or sets the repository ID.
        /// </summary>
        /// <value>
        /// The repository ID.
        /// </value>
        public Guid RepositoryId { get; set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The doubled braces produce literal braces in the output.
            return string.Format(
                CultureInfo.InvariantCulture,
                "[FileSystem{{RepositoryId={0},DeviceId={1},DataPath={2},MetadataPath={3},WriteCachingPolicy={4}}}]",
                this.RepositoryId,
                this.FileSystemDeviceId,
                this.DataPath,
                this.MetadataPath,
                this.WriteCachingPolicy);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Throws NullReferenceException when DataPath or MetadataPath is null. Equals is not
            // overridden, so equal hashes do not make instances equal.
            return this.RepositoryId.GetHashCode()
                   ^ this.FileSystemDeviceId.GetHashCode()
                   ^ this.DataPath.GetHashCode()
                   ^ this.MetadataPath.GetHashCode()
                   ^ this.WriteCachingPolicy.GetHashCode();
        }

        #endregion
    }
}
