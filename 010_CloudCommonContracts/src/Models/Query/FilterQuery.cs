/*
 * Holds one filter condition: field name, string value and an optional comparison type.
 */
using Cloud.Common.Contracts.Common.Query;

namespace Cloud.Common.Contracts.Models.Query
{
    public class FilterQuery
    {
        public string Field { get; set; }

        public string Value { get; set; }

        public FilterComparisonType? ComparisonType { get; set; }

    }
}
