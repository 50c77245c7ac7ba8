using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.AutoUpdate
{
    /// <summary>
    /// Class represents fixed issues list for specific product version.
    /// </summary>
    [Serializable]
    [DataContract(Name = "fixedIssues", Namespace = "http://contracts.example/v7/2016/03")]
    public class FixedIssues
    {
        /// <summary>
        /// Gets or sets the version of the product.
        /// </summary>
        [DataMember]
        public ProductVersion Version { get; set; }

        /// <summary>
        /// Gets or sets the defect identifiers which has been resolved in Version version.
        /// </summary>
        [DataMember]
        public Collection<string> DefectIds { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedIssues"/> class.
        /// </summary>
        public FixedIssues()
        {
        }
    }
}
