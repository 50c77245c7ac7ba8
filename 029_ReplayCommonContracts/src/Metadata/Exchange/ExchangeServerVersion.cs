/*
 * Exchange server versions, each with a Display name from EnumLocalization.
 */
using System.ComponentModel.DataAnnotations;


namespace Replay.Common.Contracts.Metadata.Exchange
{
	using Resources = Replay.Common.Contracts.Resources.EnumLocalization;

	public enum ExchangeServerVersion
	{
		/// <summary>
		/// Unknown is 0 and None is 1, so an unset value reads as Unknown, not None.
		/// </summary>
		[Display(ResourceType = typeof(Resources), Name = "ExchangeServerVersion_Unknown")]
		Unknown = 0,
		[Display(ResourceType = typeof(Resources), Name = "ExchangeServerVersion_None")]
		None = 1,
		[Display(ResourceType = typeof(Resources), Name = "ExchangeServerVersion_Exchange2003")]
		Exchange2003 = 6,
		[Display(ResourceType = typeof(Resources), Name = "ExchangeServerVersion_Exchange2007")]
		Exchange2007 = 8,
		[Display(ResourceType = typeof(Resources), Name = "ExchangeServerVersion_Exchange2010")]
		Exchange2010 = 14,
		[Display(ResourceType = typeof(Resources), Name = "ExchangeServerVersion_Exchange2013")]
		Exchange2013 = 15,
		/// <summary>
		/// The values jump to 151 and 152 here, so stepping by one lands on unnamed values; they
		/// still rise in declaration order, so &lt; and &gt; follow it.
		/// </summary>
		[Display(ResourceType = typeof(Resources), Name = "ExchangeServerVersion_Exchange2016")]
		Exchange2016 = 151,
		[Display(ResourceType = typeof(Resources), Name = "ExchangeServerVersion_Exchange2019")]
		Exchange2019 = 152,
	}
}
