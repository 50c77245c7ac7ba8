namespace Cloud.Common.Contracts.Widgets {
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Bounds of a custom time frame. Nothing here checks that the start precedes the end.
	/// </summary>
	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class WidgetParameters {
		/// <summary>
		/// Custom Time Frame start date
		/// </summary>
		[DataMember]
		public DateTimeOffset CustomStartTime { get; set; }

		/// <summary>
		/// Custom Time Frame end date
		/// </summary>
		[DataMember]
		public DateTimeOffset CustomEndTime { get; set; }
	}
}
