using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud
{
    /// <summary>
    /// Represents a collection of <see cref="CloudItem"/>.
    /// </summary>
    [CollectionDataContract(Name = "cloudItemCollection", ItemName = "cloudItem", Namespace = Namespaces.DataContractsNamespace)]
    public class CloudItemCollection : Collection<CloudItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloudItemCollection"/> class.
        /// </summary>
        public CloudItemCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudItemCollection"/> class.
        /// </summary>
        public CloudItemCollection(IList<CloudItem> list)
                                               : base(list)
        {
        }
    }
}
