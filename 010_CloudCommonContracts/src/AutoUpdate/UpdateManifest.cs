using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.AutoUpdate
{
    /// <summary>
    /// Class represents the update manifest file.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class UpdateManifest
    {
        /// <summary>
        /// Gets or sets the available version of the product which could be updated.
        /// </summary>
        [DataMember]
        public ProductVersion AvailableVersion { get; set; }

        /// <summary>
        /// Gets or sets the download link for the available version update ZIP file.
        /// </summary>
        [DataMember]
        public string DownloadLink { get; set; }

        /// <summary>
        /// Gets or sets the SHA256 hash of the ZIP archive.
        /// </summary>
        [DataMember]
        public string Sha256Hash { get; set; }

        /// <summary>
        /// Gets or sets the release notes link.
        /// </summary>
        [DataMember]
        public string ReleaseNotesLink { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether skip fixed defects manifest.
        /// </summary>
        [DataMember]
        public bool SkipFixedDefectsManifest { get; set; }

        /// <summary>
        /// Gets or sets the update manifest for international edition of the product.
        /// </summary>
        /// <remarks>If the value is not null international editio of the product will be updated as well.</remarks>
        [DataMember]
        public UpdateManifestInternational ManifestInternational { get; set; }
    }
}
