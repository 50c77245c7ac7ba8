using System.ComponentModel;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Appliance;

namespace Replay.Common.Contracts.Metadata
{
    /// <summary>
    /// Sealed, so no derived appliance metadata types can be sent in its place.
    /// </summary>
    [DataContract(Name = "applianceServerMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class ApplianceServerMetadata
    {
        /// <summary>
        /// Appliance model type: 'Physical', 'Virtual A', 'Virtual D'
        /// </summary>
        [DataMember(Name = "applianceModelType")]
        [Description(@"Identifies the appliance model type: physical appliance models have values greater than zero, virtual applianace models - less than zero")]
        public ApplianceModelType ApplianceModelType { get; set; }

        /// <summary>
        /// Appliance model: 'DL300', 'DL1300', etc.
        /// </summary>
        [DataMember(Name = "serverModelName")]
        [Description(@"Server model name as identified by installed personality module: DL4300, DL1300 etc.")]
        public string ServerModelName { get; set; }

        /// <summary>
        /// Base appliance/server/virtual machine model the appliance is built on.
        /// </summary>
        [DataMember(Name = "baseServerModelName")]
        [Description(@"Server model on which the appliance is built: Example Server X730xd, Example Server X230 etc. Not set for non-appliance servers")]
        public string BaseServerModelName { get; set; }
    }
}
