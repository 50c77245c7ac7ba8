using System;
using System.Runtime.Serialization;

namespace Replay.ServiceHost.Contracts.Hosting
{
	/// <summary>
	/// Holds data about supporting API versions of service host.
	/// </summary>
	[DataContractAttribute(
		Name = "serviceHostConfig",
		Namespace = CommonNamespaces.ApiDocumentation )]
	[Serializable]
	public class ApiVersionInfo
	{
		private static readonly Version _defaultVersion = new Version( 1, 0, 0, 0 );

		/// <summary>
		/// Gets default version.
		/// </summary>
		public static Version DefaultVersion
		{
			get { return _defaultVersion; }
		}

		/// <summary>
		/// Gets or sets major version of current installation of CRE API.
		/// </summary>
		[DataMemberAttribute(
			Name = "currentApiVersion" )]
		public Version CurrentApiVersion
		{
			// Null until set; DataContract deserialization leaves it null when the
			// "currentApiVersion" element is absent.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the oldest version of CRE API supported by this instance of CRE management portal.
		/// </summary>
		[DataMemberAttribute(
			Name = "oldestApiVersion" )]
		public Version OldestApiVersion
		{
			get;
			set;
		}
	}
}
