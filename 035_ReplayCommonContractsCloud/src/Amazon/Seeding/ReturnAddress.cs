/*
 * Holds a postal return address, described twice: DataMember attributes set its data-contract
 * names and ManifestProperty attributes set its manifest keys. The two name sets agree except for
 * Street.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System;

namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
	[DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name="returnAddress")]
	[ManifestClass()]
	[Serializable()]
	public class ReturnAddress
	{
		#region Properties

		[ManifestProperty(Name="name", IsRequired=true)]
		[DataMember(Name="name", IsRequired=true)]
		public string Name { get; set; }

		[ManifestProperty(Name="company", IsRequired=true)]
		[DataMember(Name="company", IsRequired=true)]
		public string Company { get; set; }

		/// <summary>
		/// The manifest key is street1 while the data-contract name is street; renaming either one
		/// changes only that form.
		/// </summary>
		[ManifestProperty(Name="street1", IsRequired=true)]
		[DataMember(Name="street", IsRequired=true)]
		public string Street { get; set; }

		[ManifestProperty(Name="city", IsRequired=true)]
		[DataMember(Name="city", IsRequired=true)]
		public string City { get; set; }

		/// <summary>
		/// The only member marked optional in both forms; every other field is required.
		/// </summary>
		[ManifestProperty(Name="stateOrProvince", IsRequired=false)]
		[DataMember(Name="stateOrProvince", IsRequired=false)]
		public string StateOrProvince { get; set; }

		[ManifestProperty(Name="postalCode", IsRequired=true)]
		[DataMember(Name="postalCode", IsRequired=true)]
		public string PostalCode { get; set; }

		[ManifestProperty(Name="phoneNumber", IsRequired=true)]
		[DataMember(Name="phoneNumber", IsRequired=true)]
		public string PhoneNumber { get; set; }

		[ManifestProperty(Name="country", IsRequired=true)]
		[DataMember(Name="country", IsRequired=true)]
		public string Country { get; set; }

		#endregion
	}
}
