using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.AutoUpdate
{
    /// <summary>
    /// Class represents the update manifest file for international product version (e.g. Italian, German etc).
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class UpdateManifestInternational : UpdateManifest
    {
        /// <summary>
        /// Gets or sets the the list of cultures updated.
        /// </summary>
        [DataMember]
        public Collection<string> Cultures { get; set; }
    }
}
