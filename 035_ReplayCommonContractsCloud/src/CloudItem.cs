using System.IO;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud
{
    /// <summary>
    /// Represents a cloud item that can be a blob or a container.
    /// </summary>
    [DataContract(Name = "cloudItem", Namespace = Namespaces.DataContractsNamespace)]
    public class CloudItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CloudItem"/> class.
        /// </summary>
        public CloudItem(CloudItemType itemType, string path)
        {
            ItemType = itemType;
            Path = path;

            // The child collection is created here so it is never null for an item built through
            // this constructor; DataContract deserialization does not run constructors, so a
            // deserialized item may still carry null.
            ChildCollection = new CloudItemCollection();
        }

        /// <summary>
        /// Child items of a cloud item.
        /// </summary>
        [DataMember(Name = "childCollection")]
        public CloudItemCollection ChildCollection { get; private set; }

        /// <summary>
        /// Cloud item type.
        /// </summary>
        [DataMember(Name = "itemType")]
        public CloudItemType ItemType { get; set; }

        /// <summary>
        /// A path to a cloud item.
        /// </summary>
        [DataMember(Name = "path")]
        public string Path { get; set; }

        /// <summary>
        /// Represents the item name.
        /// </summary>
        public string Name
        {
            get
            {
                // The name is split on the forward-slash cloud delimiter, so a path such as "a/b"
                // yields "b" on every platform.
                // A path with no separator is returned unchanged, and a null Path throws.
                int lastSeparatorIndex = Path.LastIndexOf('/');
                return lastSeparatorIndex != -1 ? 
                                 Path.Substring(lastSeparatorIndex + 1) : Path;
            }
        }
    }
}
