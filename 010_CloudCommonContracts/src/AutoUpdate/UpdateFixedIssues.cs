using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.AutoUpdate
{
    /// <summary>
    /// Serializable class represents collection of fixed defects.
    /// </summary>
    [Serializable]
    [DataContract(Name = "updateFixedIssues", Namespace = "http://contracts.example/v7/2016/03")]
    public class UpdateFixedIssues
    {
        /// <summary>
        /// Gets or sets the fixed defects list for the products, grouped by product version.
        /// </summary>
        [DataMember]
        public FixedIssuesCollection Issues { get; set; }

        /// <summary>
        /// Gets or sets the experimental patches names list.
        /// </summary>
        [DataMember]
        public Collection<string> ExperimentalPatches { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateFixedIssues"/> class.
        /// </summary>
        public UpdateFixedIssues()
        {
            // The data contract serializer runs no constructor, so after deserialization either
            // collection is null if its member was missing.
            Issues = new FixedIssuesCollection();
            ExperimentalPatches = new Collection<string>();
        }
    }
}
