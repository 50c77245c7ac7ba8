/*
 * Data contract, serialized as agentInfo, that carries an agent's summary: its summary metadata,
 * agent type and machine flags, plus collections of recent alerts and recent recovery points.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.Events;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Agents
{
	[DataContract(Name = "agentInfo", Namespace = WCFServiceModelConstants.Namespace)]
	public class AgentSummaryInfo
	{
		/// <summary>
		/// Both collections are created here and have private setters, so callers add to them in
		/// place. Deserialization through DataContractSerializer skips constructors, so the
		/// collections then come only from the payload.
		/// </summary>
		public AgentSummaryInfo()
		{
			RecentAlerts = new EventSummariesCollection();
			RecentRecoveryPoints = new RecoveryPointInfoCollection();
		}

		[DataMember(Name = "agentSummaryMetadata")]
		public AgentSummaryMetadata AgentSummaryMetadata
		{
			get;
			set;
		}

		[DataMember(Name = "agentType")]
		public AgentType AgentType
		{
			get;
			set;
		}

		[DataMember(Name = "machineFlags")]
		public MachineFlags MachineFlags
		{
			get;
			set;
		}

		[DataMember(Name = "recentAlerts")]
		public EventSummariesCollection RecentAlerts
		{
			get;
			private set;
		}

		[DataMember(Name = "recentRecoveryPoints")]
		public RecoveryPointInfoCollection RecentRecoveryPoints
		{
			get;
			private set;
		}
	}
}
