using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Contains information about EULA agreement
	/// </summary>
	[DataContract(Namespace = "http://licenseportal.example/v7/2016/03")]
	public class LicenseAgreement
	{
		/// <summary>
		/// Agreement identifier whose text can be find in resource files
		/// </summary>
		[DataMember]
		public string Key { get; set; }

		/// <summary>
		/// Date when agreement was accepted
		/// </summary>
		[DataMember]
		public DateTimeOffset? Date { get; set; }

		/// <summary>
		/// Version of agreement
		/// </summary>
		[DataMember]
		public string Version { get; set; }

		/// <summary>
		/// Language of agreement
		/// </summary>
		[DataMember]
		public string Language { get; set; }

		/// <summary>
		/// Agreement text
		/// </summary>
		[DataMember]
		public string Value { get; set; }
	}
}
