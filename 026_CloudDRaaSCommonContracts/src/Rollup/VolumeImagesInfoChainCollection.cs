/*
 * Same pattern for VolumeImageInfo entries: a List whose second constructor copies the given
 * sequence and throws on null.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System.Collections.Generic;

    public class VolumeImagesInfoChainCollection : List<VolumeImageInfo>
    {
        public VolumeImagesInfoChainCollection()
        {
        }

        public VolumeImagesInfoChainCollection(IEnumerable<VolumeImageInfo> chain)
            : base(chain)
        {
        }
    }
}
