using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.OperatingSystem
{
	/// <summary>
	/// Class ProxyServerSettings.
	/// </summary>
	[Serializable]
	[DataContract(Name = "proxyServerSettings", Namespace = Constants.XmlNamespace)]
	public class ProxyServerSettings
	{
		/// <summary>
		/// Gets or sets the state of the proxy.
		/// </summary>
		/// <value>The state of the proxy.</value>
		[DataMember(Name = "proxyState")]
		public ProxyServerState ProxyState { get; set; }
		/// <summary>
		/// Gets or sets the proxy server.
		/// </summary>
		/// <value>The proxy server.</value>
		[DataMember(Name = "proxyServer")]
		public string ProxyServer { get; set; }
		/// <summary>
		/// Gets or sets the port.
		/// </summary>
		/// <value>The port.</value>
		[DataMember(Name = "port")]
		public uint Port { get; set; }
	}
}
