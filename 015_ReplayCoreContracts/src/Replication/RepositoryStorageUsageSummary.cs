using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Represents storage space used by specific repository.
	/// </summary> 
	[DataContract(Name = "reposStorageUsage", Namespace = CoreServiceContractVersion.Namespace)]
	public class RepositoryStorageUsageSummary
	{
		/// <summary>
		/// Gets or sets the id of repository.
		/// </summary>
		/// <value>The id of repository.</value>
		[DataMember(Name = "id")]
		public Guid Id { get; set; }
		/// <summary>
		/// Gets or sets the name of repository.
		/// </summary>
		/// <value>The name of repository.</value>
		[DataMember(Name = "name")]
		public string Name { get; set; }
		/// <summary>
		/// Gets or sets the used space (in bytes).
		/// </summary>
		/// <value>The used space (in bytes).</value>
		[DataMember(Name = "bytesUsed")]
		
		public ulong BytesUsed { get; set; }
		/// <summary>
		/// Gets or sets the free space (in bytes).
		/// </summary>
		/// <value>The free space (in bytes).</value>
		[DataMember(Name = "bytesFree")]		
		public ulong BytesFree { get; set; }
	}
}
