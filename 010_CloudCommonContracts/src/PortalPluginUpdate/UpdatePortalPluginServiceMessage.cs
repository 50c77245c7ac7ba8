namespace Cloud.Common.Contracts.PortalPluginUpdate {
	using System.Runtime.Serialization;

	using Cloud.Common.Contracts.Commands;

	/// <summary>
	/// A command message used to Update Storage Plugin
	/// </summary>
	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class UpdateStoragePluginServiceMessage : CommandMessage {

		/// <summary>
		/// A link to download the storage plugin installer
		/// </summary>
		[DataMember]
		public string PluginInstallerAddress { get; set; }
	}

	/// <summary>
	/// A command message used to Update Portal Plugin
	/// </summary>
	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	public class UpdatePortalPluginServiceMessage : CommandMessage
	{
	}
}
