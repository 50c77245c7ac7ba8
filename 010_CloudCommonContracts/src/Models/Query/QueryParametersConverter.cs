/*
 * Extension that turns a QueryParametersModel into QueryParameters for a given continuation token;
 * a null model yields a parameterless QueryParameters.
 */
using Cloud.Common.Contracts.Common.Query;
using System.Linq;

namespace Cloud.Common.Contracts.Models.Query
{
	public static class QueryParametersConverter
	{
		public static QueryParameters ToObj(this QueryParametersModel model, string continuationToken)
		{
			if (model == null)
			{
				return new QueryParameters();
			}

			// Paging is set only when both values are nonzero: Page 2 with PageSize 0 gives null
			// paging.
			var pagingParameters = (model.Page == 0 || model.PageSize == 0) ? null : new PagingParameters(model.Page, model.PageSize);
			var orderByParameters = string.IsNullOrEmpty(model.OrderBy) ? null : new OrderByParameters(model.OrderBy, (OrderByType)model.OrderType);
			var queryFilters = new System.Collections.Generic.List<QueryFilter>();
			if (model.Filters != null && model.Filters.Any())
			{
				// A filter with no comparison type falls back to FilterComparisonType.Auto.
				model.Filters.ToList().ForEach(f =>
						queryFilters.Add(new QueryFilter(f.Field, f.ComparisonType != null ? (FilterComparisonType)f.ComparisonType : FilterComparisonType.Auto, f.Value))
					);
			}

			return new QueryParameters(pagingParameters, orderByParameters, queryFilters, continuationToken);
		}
	}
}
