/*
 * Sort direction for queries; Asc is 0, the default value, and Desc is 1.
 */
namespace Cloud.Common.Contracts.Models.Query
{
	public enum OrderType
	{
		Asc,
		Desc
	}
}
