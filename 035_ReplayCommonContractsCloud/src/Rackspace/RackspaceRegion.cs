using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.Rackspace
{
    /// <summary>
    /// Represents a Rackspace region that describes a geographic location where a data center is hosted.
    /// </summary>
    [Serializable]
    [DataContract(Name = "rackspaceRegion", Namespace = Namespaces.DataContractsNamespace)]
    public class RackspaceRegion
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RackspaceRegion"/> class.
        /// </summary>
        public RackspaceRegion()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RackspaceRegion"/> class.
        /// </summary>
        /// <param name="friendlyName">Geographic location that corresponds to the region name.</param>
        /// <param name="name">Region short name. Could be 'DFW', 'SYD', 'LON', 'IAD', etc.</param>
        public RackspaceRegion(string friendlyName, string name)
        {
            // Nothing is validated. The parameterless constructor leaves both values null, which
            // is the state a deserializer or a caller filling the properties one by one starts
            // from.
            FriendlyName = friendlyName;
            Name = name;
        }

        /// <summary>
        /// Geographic location that corresponds to the region name.
        /// </summary>
        [DataMember(Name = "friendlyName")]
        public string FriendlyName { get; set; }

        /// <summary>
        /// Region short name. Could be 'DFW', 'SYD', 'LON', 'IAD', etc.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
