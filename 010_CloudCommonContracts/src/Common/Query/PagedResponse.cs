using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Common.Query
{
    /// <summary>
    /// Represents a data structure that contains the paged response.
    /// </summary>
    /// <typeparam name="T">The item type.</typeparam>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03", Name = "PagedResponse{0}")]
    public class PagedResponse<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PagedResponse{T}"/> class.
        /// </summary>
        public PagedResponse()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PagedResponse{T}"/> class.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="totalCount">The total count.</param>
        public PagedResponse(IList<T> items, long totalCount)
        {
            // TotalCount is the full result size, not Items.Count.
            Items = items;
            TotalCount = totalCount;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PagedResponse{T}" /> class.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="totalCount">The total count.</param>
        /// <param name="isTotalCountEstimated">A value indicating whether total count property is estimated.</param>
        public PagedResponse(IList<T> items, long totalCount, bool isTotalCountEstimated)
        {
            Items = items;
            TotalCount = totalCount;
            IsTotalCountEstimated = isTotalCountEstimated;
        }

        /// <summary>
        /// Gets or sets a value of the most recent estimated total count. The value is single for all parts of a query with multiple pages.
        /// </summary>
        [DataMember]
        public long TotalCount { get; set; }

        /// <summary>
        /// Indicates whether TotalCount is an estimated value.
        /// </summary>
        [DataMember]
        public bool IsTotalCountEstimated { get; set; }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        [DataMember]
        public IList<T> Items { get; set; }

        /// <summary>
        /// Id of the next page.
        /// </summary>
        [DataMember]
        public string ContinuationToken { get; set; }

        /// <summary>
        /// Converts all items in the <see cref="PagedResponse{T}"/> from type <code>T</code> to type <code>TResult</code>.
        /// </summary>
        /// <typeparam name="TResult">The tresult type.</typeparam>
        /// <param name="converter">The converter.</param>
        /// <returns>A new instance of <see cref="PagedResponse{T}"/>.</returns>
        public PagedResponse<TResult> Convert<TResult>(System.Func<T, TResult> converter)
        {
            // Items must not be null. ToList runs the converter once per item right away, and the
            // paging fields are copied unchanged.
            return new PagedResponse<TResult>
            {
                TotalCount = this.TotalCount,
                IsTotalCountEstimated = this.IsTotalCountEstimated,
                ContinuationToken = this.ContinuationToken,
                Items = this.Items.Select(converter).ToList()
            };
        }
    }
}
