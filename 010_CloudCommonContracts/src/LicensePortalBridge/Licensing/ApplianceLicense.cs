using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
	/// <summary>
	/// Represents the Appliance license
	/// </summary>
	[DataContract]
	public class ApplianceLicense : LicenseNumber
	{
		/// <summary>
		/// Current CoreId. For legacy licenses can be null.
		/// </summary>
		/// <value>
		/// The current core identifier.
		/// </value>
		[DataMember]
		public Tuple<Guid, string> CurrentCoreInfo { get; set; }

		/// <summary>
		/// List of available Cores which group has and license can be applied to
		/// </summary>
		/// <value>
		/// The available cores.
		/// </value>
		[DataMember]
		public IDictionary<Guid, string> AvailableCores { get; set; }
	}
}
