namespace Replay.Core.Contracts.VSphere.DiskVolumes
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Representation of a collection of volume metadata.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "esxVolumeMetadataCollection", Namespace = ManagementServiceSettings.ManagementServices)]
    public class EsxVolumeMetadataCollection : Collection<EsxVolumeMetadata>
    {
        /// <summary>
        /// Tries to add volume to collection.
        /// </summary>
        /// <param name="volumeMetadata">The volume metadata.</param>
        /// <returns> <c>true</c> if element added successfully. <c>false</c> otherwise.</returns>
        public bool TryAdd(EsxVolumeMetadata volumeMetadata)
        {
            // Names are compared with ordinal, case-sensitive equality, so "C:" and "c:" count as
            // different volumes; a null volumeMetadata throws here, before anything is added.
            if (this.Any(v => v.Name == volumeMetadata.Name))
            {
                return false;
            }

            // Add is reached only when no existing entry shares the name, so volumes added through
            // TryAdd keep unique names, though a direct Add call can still insert duplicates.
            this.Add(volumeMetadata);

            return true;
        }

        /// <summary>
        /// Gets all volumes from collection corresponding to specified disk.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <returns>An array of volumes corresponding to specified disk.</returns>
        public EsxVolumeMetadata[] GetVolumesForDisk(string deviceId)
        {
            // Matching uses case-sensitive string equality; an unknown deviceId yields an empty
            // array, never null.
            return this.Where(v => v.DeviceId == deviceId).ToArray();
        }
    }
}
