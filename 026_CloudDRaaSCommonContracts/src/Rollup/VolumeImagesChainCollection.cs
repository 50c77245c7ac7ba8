/*
 * A List of IVolumeImage used as one chain; the second constructor copies the given sequence into
 * the list.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System.Collections.Generic;

    public class VolumeImagesChainCollection : List<IVolumeImage>
    {
        public VolumeImagesChainCollection()
        {
        }

        public VolumeImagesChainCollection(IEnumerable<IVolumeImage> chain)
            : base(chain)
        {
        }
    }
}
