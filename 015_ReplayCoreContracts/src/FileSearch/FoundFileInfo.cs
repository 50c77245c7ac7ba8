/*
 * Data contract describing one file found by a search: its Id, volume, name, length, last write
 * time and recovery point time.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.FileSearch
{
	/// <summary>
	/// The KnownType attribute lets the serializer accept FoundFileInfoInternal instances wherever
	/// a FoundFileInfo is declared.
	/// </summary>
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "fileSearchMatchInfo")]
	[KnownType(typeof(FoundFileInfoInternal))]
	public class FoundFileInfo
	{
		[DataMember(Name = "id")]
		public Guid Id { get; set; }

		[DataMember(Name = "agentVolumeName")]
		public String AgentVolumeName { get; set; }

		[DataMember(Name = "fileName")]
		public String FileName { get; set; }

		[DataMember(Name = "length")]
		public long Length { get; set; }

		[DataMember(Name = "lastWriteTime")]
		public DateTime LastWriteTime { get; set; }

		/// <summary>
		/// On the wire this property is named recoveryPointTime, which differs from the property
		/// name.
		/// </summary>
		[DataMember(Name = "recoveryPointTime")]
		public DateTime RecoveryPointTimestamp { get; set; }

		public FoundFileInfo() { }
	}
}
