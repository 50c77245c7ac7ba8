using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Common.Query
{
    /// <summary>
    /// Represents a data structure that contains query parameters for sql paging.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class PagingParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PagingParameters"/> class.
        /// </summary>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        public PagingParameters(int pageIndex, int pageSize)
        {
            // No range check is made, so zero or negative values are kept as given.
            PageIndex = pageIndex;
            PageSize = pageSize;
        }

        /// <summary>
        /// Gets the index of the page.
        /// </summary>
        [DataMember]
        public int PageIndex { get; private set; }

        /// <summary>
        /// Gets the size of the page.
        /// </summary>
        [DataMember]
        public int PageSize { get; private set; }
    }
}
