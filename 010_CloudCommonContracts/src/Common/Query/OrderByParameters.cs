using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Common.Query
{
    /// <summary>
    /// Parameters of orderby SQL statement.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class OrderByParameters
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrderByParameters"/> class.
        /// </summary>
        /// <param name="orderByFieldName">Name of the order by field.</param>
        /// <param name="orderByType">Type of the order by on <paramref name="orderByFieldName"/>.</param>
        public OrderByParameters(string orderByFieldName, OrderByType orderByType)
        {
            // Neither value is checked; the field name is passed on as given.
            OrderByFieldName = orderByFieldName;
            OrderByType = orderByType;
        }

        /// <summary>
        /// Gets the name of the order by field.
        /// </summary>
        [DataMember]
        public string OrderByFieldName { get; private set; }

        /// <summary>
        /// Gets the type of the order by type.
        /// </summary>
        [DataMember]
        public OrderByType OrderByType { get; private set; }
    }
}
