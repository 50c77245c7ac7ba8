namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using Replay.Core.Contracts.Repositories;
    using Replay.Core.Contracts.Resources;
    
    /// <summary>
    /// Represents the dedupe volume manager configuration information for a repository volume.
    /// </summary>
    public class VolumeDescriptor
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VolumeDescriptor" /> class.
        /// </summary>
        public VolumeDescriptor()
        {
            this.FileSystems = new Collection<FileSystemDescriptor>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the file systems contained within the volume.
        /// </summary>
        /// <value>The file systems contained within the volume.</value>
        public Collection<FileSystemDescriptor> FileSystems { get; private set; }

        /// <summary>
        /// Gets or sets the dedupe volume manager-assigned volume ID.
        /// </summary>
        /// <value>The dedupe volume manager-assigned volume ID.</value>
        public byte VolumeId { get; set; }

        /// <summary>
        /// Gets or sets the policy for determining how volume record storage is allocated.
        /// </summary>
        /// <value>The allocation policy.</value>
        public AllocationPolicy AllocationPolicy { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of concurrent operations that are permitted on this repository.
        /// </summary>
        /// <value>The maximum number of concurrent operations that are permitted on this repository.</value>
        public uint MaxConcurrentOperations { get; set; }

        /// <summary>
        /// Gets or sets the repository ID.
        /// </summary>
        /// <value>The repository ID.</value>
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Gets or sets the storage configuration associated with this repository volume.
        /// </summary>
        /// <value>The storage configuration associated with this repository volume.</value>
        public NasStorageConfiguration StorageConfiguration { get; set; }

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
            return string.Format(
                CultureInfo.InvariantCulture,
                "[VolumeDescriptor{{RepositoryId={0},DeviceId={1},AllocationPolicy={2},FileSystems='{3}'}}]",
                this.RepositoryId,
                this.VolumeId,
                this.AllocationPolicy,
                string.Join("','", this.FileSystems.Select(x => x.ToString())));
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The collection's hash depends on its identity, not its contents, so two descriptors
            // with the same file systems usually hash differently.
            return this.RepositoryId.GetHashCode()
                   ^ this.VolumeId.GetHashCode()
                   ^ this.AllocationPolicy.GetHashCode()
                   ^ this.FileSystems.GetHashCode();
        }

        /// <summary>
        /// Gets the first available file system device id.
        /// </summary>
        /// <returns>The first available file system device identifier.</returns>
        /// <exception cref="System.OverflowException">Could not find an available file system device ID.</exception>
        public ushort GetFirstAvailableFileSystemDeviceId()
        {
            // Arbitrary, but the dedupe volume manager starts at '1', so this is likely straightforward
            for (ushort result = 1; result < 4096; ++result)
            {
                // The loop variable is copied so the lambda captures a value that does not change
                // during the query.
                var candidateDeviceId = result;
                bool resultIsUsed = this.FileSystems.Where(x => x.FileSystemDeviceId == candidateDeviceId).Any();
                if (!resultIsUsed)
                {
                    return result;
                }
            }

            throw new OverflowException(CoreContractsLocalization.NoAvailableFileDeviceIds);
        }

        #endregion
    }
}
