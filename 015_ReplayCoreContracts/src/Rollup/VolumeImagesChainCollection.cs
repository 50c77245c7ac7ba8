/*
 * List of volume images forming a chain, adding nothing beyond List behavior.
 */
namespace Replay.Core.Contracts.Rollup
{
    using System.Collections.Generic;
    using RecoveryPoints;

    public class VolumeImagesChainCollection : List<IVolumeImage>
    {
        public VolumeImagesChainCollection()
        {
        }

        /// <summary>
        /// Copies the given images in enumeration order; a null chain throws ArgumentNullException.
        /// </summary>
        public VolumeImagesChainCollection(IEnumerable<IVolumeImage> chain) : base(chain)
        {
        }
    }
}
