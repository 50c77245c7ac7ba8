/*
 * Data contracts that describe agent groups: one group's id, name, static flag, type and agent
 * summaries, and a named collection of such groups for serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionAlgorithms;
using Replay.Core.Contracts.BackupStorage;

namespace Replay.Core.Contracts.Agents.Groups
{
	/// <summary>
	/// KnownType lets the serializer accept a BackupAgentsGroupInfo wherever an AgentsGroupInfo is
	/// declared, including as an item of the collection below.
	/// </summary>
	[DataContract(Name = "agentsGroupInfo", Namespace = WCFServiceModelConstants.Namespace)]
	[KnownType(typeof(BackupAgentsGroupInfo))]
	public class AgentsGroupInfo
	{
		public AgentsGroupInfo()
		{ Agents = new AgentInfoSummaryCollection(); }

		[DataMember(Name = "id")]
		public Guid Id { get; set; }
		[DataMember(Name = "name")]
		public string Name { get; set; }
		[DataMember(Name = "isStatic")]
		public bool IsStatic { get; set; }
		[DataMember(Name = "type")]
		public AgentsGroupType Type { get; set; }
		[DataMember(Name = "agents")]
		public AgentInfoSummaryCollection Agents { get; set; }
	}

	[CollectionDataContract(Name = "agentsGroups", ItemName = "agentsGroup", Namespace = WCFServiceModelConstants.Namespace)]
	public class AgentsGroupInfoCollection : System.Collections.ObjectModel.Collection<AgentsGroupInfo>
	{
		public AgentsGroupInfoCollection()
		{}

		/// <summary>
		/// Collection&lt;T&gt; has no AddRange member, so this call resolves to an extension method
		/// that copies the given groups into the new collection.
		/// </summary>
		public AgentsGroupInfoCollection(IEnumerable<AgentsGroupInfo> groupInfos)
		{
			this.AddRange(groupInfos);
		}
	}
}
