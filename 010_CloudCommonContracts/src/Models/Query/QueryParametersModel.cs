/*
 * Request-bound paging, ordering and filter values, converted by QueryParametersConverter.ToObj.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Cloud.Common.Contracts.Models.Query
{
	public class QueryParametersModel
	{
		[Required]
		public int Page { get; set; }
		[Required]
		public int PageSize { get; set; }
		public string OrderBy { get; set; }
		/// <summary>
		/// Validation rejects values not defined in OrderType.
		/// </summary>
		[EnumDataType(typeof(OrderType))]
		public OrderType OrderType { get; set; }

		public IList<FilterQuery> Filters { get; set; }
	}
}
