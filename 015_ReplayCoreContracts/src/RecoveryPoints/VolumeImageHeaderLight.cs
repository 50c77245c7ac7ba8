/*
 * Reduced volume image header that can be sent by data contract and stored through the database
 * client attributes.
 */
using System;
using System.Runtime.Serialization;
using DatabaseClient.Contracts.Attributes;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Core.Contracts.RecoveryPoints
{
	[DatabaseSerializable(DatabaseGroup = "O3EMetadataCache", SecondaryDatabaseGroup = "R3PhantomMetadataCache")]
	[DataContract(Name = "volumeImageHeaderLight", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class VolumeImageHeaderLight
	{
		public VolumeImageHeaderLight()
		{
			// Created non-null so code that builds a header directly can fill ReplayInfo without a
			// null check.
			this.ReplayInfo = new ReplayInfo();
		}

		/// <summary>
		/// Order fixes the serialized sequence as 1 to 4; giving new members higher orders leaves
		/// existing output unchanged.
		/// </summary>
		[DataMember(Name = "name", Order = 1)]
		public VolumeName Name { get; set; }

		[DataMember(Name = "displayName", Order = 2)]
		public String DisplayName { get; set; }

		[DataMember(Name = "replayInfo", Order = 3)]
		public ReplayInfo ReplayInfo { get; set; }

		/// <summary>
		/// TableKey marks AgentId as the key the database client stores this header under.
		/// </summary>
		[DataMember(Name = "agentId", Order = 4)]
		[TableKey(KeyName = "AgentId")]
		public Guid AgentId { get; set; }
	}
}
