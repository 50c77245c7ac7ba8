using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Common.Query
{
    /// <summary>
    /// Contains directions for query sorting.
    /// </summary>
    [DataContract(Namespace = Constants.Namespace)]
    public enum OrderByType
    {
        /// <summary>
        /// Sort in ascending order.
        /// </summary>
        [EnumMember]
        Ascending,
        
        /// <summary>
        /// Sort in descending order.
        /// </summary>
        [EnumMember]
        Descending,
    }
}
