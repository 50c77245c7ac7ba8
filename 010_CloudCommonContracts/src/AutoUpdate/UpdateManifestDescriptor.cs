using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.AutoUpdate
{
    /// <summary>
    /// Class represents the update manifest file.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class UpdateManifestDescriptor
    {
        /// <summary>
        /// Gets or sets the version of the product.
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the version of the product localization.
        /// </summary>
        [DataMember]
        public string LocalizedVersion { get; set; }

        /// <summary>
        /// Gets or sets the locales collection.
        /// </summary>
        [DataMember]
        public AutoUpdatedLocalesCollection Locales { get; set; }

        /// <summary>
        /// Gets or sets a default version of the product found in the update manifest (e.g. in English edition).
        /// </summary>
        [DataMember]
        public string DefaultVersion { get; set; }
    }
}
