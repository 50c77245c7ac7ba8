namespace Replay.Core.Contracts.VSphere.DiskVolumes
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// Representation of a collection of volumes extents.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "esxVolumeExtentCollection", ItemName = "volumeExtent", Namespace = ManagementServiceSettings.ManagementServices)]
    public class EsxVolumeExtentCollection : Collection<EsxVolumeExtent>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EsxVolumeExtentCollection"/> class.
        /// </summary>
        public EsxVolumeExtentCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EsxVolumeExtentCollection"/> class.
        /// </summary>
        /// <param name="volumeExtents">Volume extents list.</param>
        public EsxVolumeExtentCollection(IList<EsxVolumeExtent> volumeExtents)
            : base(volumeExtents)
        {
        }
    }
}
