using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Contains information about historical agent data
	/// </summary>
	[DataContract]
	public class AgentChartData
	{
		/// <summary>
		/// Chart aggregated value
		/// </summary>
		[DataMember]
		public decimal ChartValue { get; set; }

		/// <summary>
		/// Timestamp of data history item
		/// </summary>
		[DataMember]
		public DateTimeOffset ChangeDate { get; set; }
	}
}
