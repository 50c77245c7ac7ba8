/*
 * Abstract base for seed job requests under the contract name createJobRequest; KnownType lists
 * ImportJobRequest and ExportJobRequest so DataContractSerializer can read and write them where
 * this base type is declared. Each property has both a DataMember name and a ManifestProperty key,
 * and ManifestClass adds a manifestVersion entry of 2.0.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System;

namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
	[DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name="createJobRequest")]
	[KnownType(typeof(ImportJobRequest))]
	[KnownType(typeof(ExportJobRequest))]
	[ManifestClass(SpecialProperty="manifestVersion", SpecialValue="2.0")]
	[Serializable()]
	public abstract class SeedJobRequest
	{
		#region Properties

		[ManifestProperty(Name="deviceId", IsRequired=true)]
		[DataMember(Name="deviceId", IsRequired=true)]
		public string DeviceId { get; set; }

		[ManifestProperty(Name="logBucket", IsRequired=false)]
		[DataMember(Name="logBucket", IsRequired=false)]
		public string LogBucket { get; set; }

		[ManifestProperty(Name="logPrefix", IsRequired=false, DependsOn="LogBucket")]
		[DataMember(Name="logPrefix", IsRequired=false)]
		public string LogPrefix { get; set; }

		[ManifestProperty(Name="notificationEmail", IsRequired=true)]
		[DataMember(Name="notificationEmail", IsRequired=true)]
		public string NotificationEmail { get; set; }

		/// <summary>
		/// A non-nullable enum, so when omitted it holds Standard, the zero member.
		/// </summary>
		[ManifestProperty(Name="serviceLevel", IsRequired=false)]
		[DataMember(Name="serviceLevel", IsRequired=false)]
		public ShippingServiceLevel ServiceLevel { get; set; }

		/// <summary>
		/// Manifest key returnAddress and contract name address differ, as do customs and
		/// customData below.
		/// </summary>
		[ManifestProperty(Name="returnAddress", IsRequired=true)]
		[DataMember(Name="address", IsRequired=true)]
		public ReturnAddress Address { get; set; }

		[ManifestProperty(Name="customs", IsRequired=false)]
		[DataMember(Name="customData", IsRequired=false)]
		public CustomData CustomData { get; set; }

		[ManifestProperty(Name="trueCryptPassword", IsRequired=false)]
		[DataMember(Name="trueCryptPassword", IsRequired=false)]
		public string TrueCryptPassword { get; set; }

		/// <summary>
		/// Nullable so an absent pin code stays null instead of 0.
		/// </summary>
		[ManifestProperty(Name="pinCode", IsRequired=false)]
		[DataMember(Name="pinCode", IsRequired=false)]
		public int? PinCode { get; set; }

		#endregion
	}
}
