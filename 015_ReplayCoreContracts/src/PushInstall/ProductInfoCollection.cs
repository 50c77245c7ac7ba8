/*
 * Serializable list of ProductInfo items, written under the productInfoCollection contract name.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.WmiApi;
using Replay.Common.Contracts.WmiApi.Environment;

namespace Replay.Core.Contracts.PushInstall
{
    [CollectionDataContract(Name = "productInfoCollection",
        Namespace = XmlIds.SchemaNamespace)]
    public class ProductInfoCollection : Collection<ProductInfo>
    {
        public ProductInfoCollection()
        {
        }

        /// <summary>
        /// ToList copies the input into a new list, so later changes to the source sequence do not
        /// show here. A null argument throws ArgumentNullException from ToList.
        /// </summary>
        public ProductInfoCollection(IEnumerable<ProductInfo> productInfos)
            : base(productInfos.ToList())
        {
        }
    }
}
