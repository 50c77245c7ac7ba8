/*
 * Describes an existing seed job as a data contract for listing; every member is marked optional,
 * so data lacking any of them still deserializes. Unlike ReturnAddress and SeedJobRequest, it has
 * no manifest attributes.
 */
using System.Runtime.Serialization;
using System;

namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
	[DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name="seedJob")]
	[Serializable()]
	public class SeedJob
	{
		#region Properties

		/// <summary>
		/// Only this member's contract name starts with a capital letter; clients must match it as
		/// Id.
		/// </summary>
		[DataMember(Name="Id", IsRequired=false)]
		public string Id { get; set; }

		/// <summary>
		/// A DateTime value type, so an absent creationDate leaves it at DateTime.MinValue.
		/// </summary>
		[DataMember(Name="creationDate", IsRequired=false)]
		public DateTime CreationDate { get; set; }

		[DataMember(Name="seedType", IsRequired=false)]
		public SeedJobType SeedType { get; set; }

		[DataMember(Name="status", IsRequired=false)]
		public SeedJobStatus Status { get; set; }

		[DataMember(Name="statusMessage", IsRequired=false)]
		public string StatusMessage { get; set; }

		[DataMember(Name="locationStatus", IsRequired=false)]
		public DeviceLocationStatus LocationStatus { get; set; }

		[DataMember(Name="locationMessage", IsRequired=false)]
		public string LocationMessage { get; set; }

		[DataMember(Name="locationCode", IsRequired=false)]
		public string LocationCode { get; set; }

		[DataMember(Name="carrier", IsRequired=false)]
		public string Carrier { get; set; }

		[DataMember(Name="trackingNumber", IsRequired=false)]
		public string TrackingNumber { get; set; }

		[DataMember(Name="logKey", IsRequired=false)]
		public string LogKey { get; set; }

		[DataMember(Name="logBucket", IsRequired=false)]
		public string LogBucket { get; set; }

		#endregion
	}
}
