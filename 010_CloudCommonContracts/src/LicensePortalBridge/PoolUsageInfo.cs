/*
 * Serializable usage snapshot for one pool: its identifier and type, consumed and available
 * amounts as doubles, and enabled and unlimited flags.
 */
using System.Runtime.Serialization;
using Cloud.Common.Contracts.LicensePortalBridge.Licensing;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	[DataContract]
	public class PoolUsageInfo
	{
		[DataMember]
		public int PoolId { get; set; }
		[DataMember]
		public PoolTypeDefinition PoolType { get; set; }
		[DataMember]
		public double ConsumedPool { get; set; }
		[DataMember]
		public double PoolAvailable { get; set; }
		[DataMember]
		public bool IsEnabled { get; set; }
		[DataMember]
		public bool IsUnlimited { get; set; }
	}
}
