using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Common.Contracts.OperatingSystem
{
	/// <summary>
	/// Class NetworkAdapterSettings.
	/// </summary>
	[Serializable]
	[DataContract(Name = "networkAdapterSettings", Namespace = Constants.XmlNamespace)]
	public class NetworkAdapterSettings
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkAdapterSettings" /> class.
		/// </summary>
		public NetworkAdapterSettings()
		{
			// DataContractSerializer does not run constructors on deserialization, so this default
			// only holds for instances built in code; a received message that omits macAddresses
			// leaves the collection null. Callers reading MacAddressesCollection from the wire
			// should still check for null before enumerating.
			MacAddressesCollection = new StringCollection();
		}
		/// <summary>
		/// Gets or sets the mac addresses.
		/// </summary>
		/// <value>The mac addresses.</value>
		[DataMember(Name = "macAddresses")]
		public StringCollection MacAddressesCollection { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether [obtain IPV4 automatically].
		/// </summary>
		/// <value><c>true</c> if [obtain IPV4 automatically]; otherwise, <c>false</c>.</value>
		[DataMember(Name = "obtainIpv4Automatically")]
		public bool ObtainIpv4Automatically { get; set; }
		/// <summary>
		/// Gets or sets the ipv4 address.
		/// </summary>
		/// <value>The ipv4 address.</value>
		[DataMember(Name = "ipv4Address")]
		public string Ipv4Address { get; set; }
		/// <summary>
		/// Gets or sets the ipv4 subnet mask.
		/// </summary>
		/// <value>The ipv4 subnet mask.</value>
		[DataMember(Name = "ipv4SubnetMask")]
		public string Ipv4SubnetMask { get; set; }
		/// <summary>
		/// Gets or sets the ipv4 gateway.
		/// </summary>
		/// <value>The ipv4 gateway.</value>
		[DataMember(Name = "ipv4Gateway")]
		public string Ipv4Gateway { get; set; }
		/// <summary>
		/// Gets or sets the ipv4 primary DNS.
		/// </summary>
		/// <value>
		/// The ipv4 primary DNS.
		/// </value>
		[DataMember(Name = "ipv4PrimaryDns")]
		public string Ipv4PrimaryDns { get; set; }
		/// <summary>
		/// Gets or sets the ipv6 primary DNS.
		/// </summary>
		/// <value>
		/// The ipv6 primary DNS.
		/// </value>
		[DataMember(Name = "ipv6PrimaryDns")]
		public string Ipv6PrimaryDns { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether [enable ipv6].
		/// </summary>
		/// <value><c>true</c> if [enable ipv6]; otherwise, <c>false</c>.</value>
		[DataMember(Name = "enableIpv6")]
		public bool EnableIpv6 { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether [obtain ipv6 automatically].
		/// </summary>
		/// <value><c>true</c> if [obtain ipv6 automatically]; otherwise, <c>false</c>.</value>
		[DataMember(Name = "obtainIpv6Automatically")]
		public bool ObtainIpv6Automatically { get; set; }
		/// <summary>
		/// Gets or sets the ipv6 address.
		/// </summary>
		/// <value>The ipv6 address.</value>
		[DataMember(Name = "ipv6Address")]
		public string Ipv6Address { get; set; }
		/// <summary>
		/// Gets or sets the ipv6 subnet prefix length.
		/// </summary>
		/// <value>The ipv6 subnet prefix length.</value>
		[DataMember(Name = "ipv6SubnetPrefixLength")]
		public string Ipv6SubnetPrefixLength { get; set; }
		/// <summary>
		/// Gets or sets the ipv6 gateway.
		/// </summary>
		/// <value>The ipv6 gateway.</value>
		[DataMember(Name = "ipv6Gateway")]
		public string Ipv6Gateway { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="NetworkAdapterSettings"/> is connected.
		/// </summary>
		/// <value><c>true</c> if connected; otherwise, <c>false</c>.</value>
		[DataMember(Name = "connected")]
		public bool Connected { get; set; }
	}
}
