using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Common.Query
{
    /// <summary>
    /// Represents a data structure that contains the query parameters for the sql filter.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class QueryFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QueryFilter"/> class.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="comparisonType">Type of the comparison.</param>
        /// <param name="value">The value.</param>
        public QueryFilter(string columnName, FilterComparisonType comparisonType, string value)
        {
            // The members have private setters and there is no parameterless constructor; values
            // come only from this constructor or from deserialization.
            ColumnName = columnName;
            ComparisonType = comparisonType;
            Value = value;
        }

        /// <summary>
        /// Gets the name of the column.
        /// </summary>
        [DataMember]
        public string ColumnName { get; private set; }

        /// <summary>
        /// Gets the type of the comparison.
        /// </summary>
        [DataMember]
        public FilterComparisonType ComparisonType { get; private set; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        [DataMember]
        public string Value { get; private set; }
    }
}
