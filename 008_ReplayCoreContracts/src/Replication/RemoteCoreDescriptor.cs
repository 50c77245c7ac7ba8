using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Remote core contract
	/// </summary>
	[DataContract(Name = "remoteCoreDescriptor")]
	public class RemoteCoreDescriptor
	{
		/// <summary>
		/// Remote core URI
		/// </summary>
		[DataMember(Name = "uri")]
		public Uri Uri { get; set; }

		/// <summary>
		/// Remote core username and password
		/// </summary>
		[DataMember(Name = "credentials", EmitDefaultValue = false)]
		public BaseCredentials Credentials { get; set; }
	}
}
