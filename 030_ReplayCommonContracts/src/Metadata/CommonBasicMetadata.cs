using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    /// <summary>
    /// Represents basic driver metadata.
    /// </summary>
    [DataContract(Name = "commonBasicMetadata", Namespace = Constants.XmlNamespace)]
    public class CommonBasicMetadata : ICommonBasicMetadata
    {
        /// <summary>
        /// Gets or sets the name of the host.
        /// </summary>
        /// <value>The name of the host.</value>
        [DataMember(Name = "hostName", Order = 1)]
        public string HostName { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        [DataMember(Name = "version", Order = 1)]
        public Version Version { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        [DataMember(Name = "id", Order = 1)]
        public Guid Id { get; set; }
    }
}
