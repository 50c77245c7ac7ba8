using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Common.Query
{
    /// <summary>
    /// Represents a data structure that contains the query parameters.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class QueryParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QueryParameters" /> class.
        /// </summary>
        public QueryParameters()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryParameters"/> class.
        /// </summary>
        /// <param name="pagingParameters">The paging parameters.</param>
        public QueryParameters(PagingParameters pagingParameters)
            : this(pagingParameters, null, null, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryParameters"/> class.
        /// </summary>
        /// <param name="pagingParameters">The paging parameters.</param>
        /// <param name="orderByParameters">The order by parameters.</param>
        /// <param name="queryFilters">The query filters.</param>
        public QueryParameters(PagingParameters pagingParameters, OrderByParameters orderByParameters, IEnumerable<QueryFilter> queryFilters)
            : this(pagingParameters, orderByParameters, queryFilters, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryParameters" /> class.
        /// </summary>
        /// <param name="pagingParameters">The paging parameters.</param>
        /// <param name="orderByParameters">The order by parameters.</param>
        /// <param name="queryFilters">The query filters.</param>
        /// <param name="continuationToken">The document db query continuation token.</param>
        public QueryParameters(PagingParameters pagingParameters, OrderByParameters orderByParameters, IEnumerable<QueryFilter> queryFilters, string continuationToken)
        {
            // All the constructors except the parameterless one end up here, so QueryFilters is a
            // fresh list, empty when no filters are given.
            InitializeProperties(pagingParameters, orderByParameters, queryFilters, continuationToken);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryParameters"/> class.
        /// </summary>
        /// <param name="queryFilters">The query filters.</param>
        public QueryParameters(IEnumerable<QueryFilter> queryFilters)
            : this(null, null, queryFilters, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryParameters" /> class.
        /// </summary>
        /// <param name="queryFilters">The query filters.</param>
        public QueryParameters(params QueryFilter[] queryFilters)
            : this((IEnumerable<QueryFilter>)queryFilters)
        {
        }

        /// <summary>
        /// Copies the source's settings, then appends the extra filters. When both arguments are
        /// null, QueryFilters stays null.
        /// </summary>
        public QueryParameters(QueryParameters queryParameters, IEnumerable<QueryFilter> additionalQueryFilters)
        {
            if (queryParameters != null)
            {
                InitializeProperties(queryParameters.PagingParameters, queryParameters.OrderByParameters, queryParameters.QueryFilters, queryParameters.ContinuationToken);
            }

            if (additionalQueryFilters != null)
            {
                // InitializeProperties always makes a new List, so the cast succeeds and AddRange
                // extends this instance's copy, never the source's filters.
                var queryFiltersList = this.QueryFilters as List<QueryFilter> ?? new List<QueryFilter>();
                queryFiltersList.AddRange(additionalQueryFilters);

                this.QueryFilters = queryFiltersList;
            }
        }

        /// <summary>
        /// The cast selects the IEnumerable overload and avoids recursion.
        /// </summary>
        public QueryParameters(QueryParameters queryParameters, params QueryFilter[] additionalQueryFilters)
            : this(queryParameters, (IEnumerable<QueryFilter>)additionalQueryFilters)
        { }

        /// <summary>
        /// Gets the paging parameters.
        /// </summary>
        [DataMember]
        public PagingParameters PagingParameters { get; private set; }

        /// <summary>
        /// Gets the order by parameters.
        /// </summary>
        [DataMember]
        public OrderByParameters OrderByParameters { get; private set; }

        /// <summary>
        /// Gets the query filters.
        /// </summary>
        [DataMember]
        public IEnumerable<QueryFilter> QueryFilters { get; private set; }

        /// <summary>
        /// Continuation token for queries and read operations.
        /// </summary>
        [DataMember]
        public string ContinuationToken { get; private set; }

        /// <summary>
        /// The incoming filters are copied, so later changes to the caller's sequence do not affect
        /// this instance.
        /// </summary>
        private void InitializeProperties(PagingParameters pagingParameters, OrderByParameters orderByParameters, IEnumerable<QueryFilter> queryFilters, string continuationToken)
        {
            PagingParameters = pagingParameters;
            OrderByParameters = orderByParameters;

            ContinuationToken = continuationToken;

            List<QueryFilter> queryFiltersList = new List<QueryFilter>();
            if (queryFilters != null)
            {
                queryFiltersList.AddRange(queryFilters);
            }

            this.QueryFilters = queryFiltersList;
        }
    }
}
