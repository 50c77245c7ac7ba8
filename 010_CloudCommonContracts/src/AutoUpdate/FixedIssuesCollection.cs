using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.AutoUpdate
{
    /// <summary>
    /// Represents a collection of fixed issues.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "fixedIssuesCollection", Namespace = "http://contracts.example/v7/2016/03")]
    public class FixedIssuesCollection : Collection<FixedIssues>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FixedIssuesCollection"/> class.
        /// </summary>
        public FixedIssuesCollection()
        {
        }
    }
}
