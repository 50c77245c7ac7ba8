/*
 * Interface for a single agent as the core sees it. It exposes the agent's identity, descriptor,
 * display name and tags, license and status, its cluster, parent and virtual-machine relations,
 * and its configuration controller and repository. Its calls fetch live or cached metadata, info,
 * details, export status and dashboard data, refresh or drop cached data, and delete the agent.
 */
using System;
using System.Threading;
using Replay.Agent.Contracts.Settings;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Oracle.Rman;
using Replay.Common.Contracts.WmiApi.Environment;
using Replay.Core.Contracts.Agents.Configuration;
using Replay.Core.Contracts.Export;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.StatusSummary;

namespace Replay.Core.Contracts.Agents
{
	/// <summary>
	/// Extends IDisposable, so the holder of an agent should dispose it when finished.
	/// </summary>
	public interface IAgent : IDisposable
	{
		Guid Id { get; }

		AgentDescriptor Descriptor { get; set; }

		string DisplayName { get; set; }

		string Tags { get; set; }

		string ClientCertificateThumbprint { get; }

		bool IsVolumeGroupingEnabled { get; }

		string EncryptionKeyId { get; }

		bool IsAgentLicenseExpired { get; }

		AgentStatus Status { get; }

		AgentType AgentType { get; }

		MachineFlags MachineFlags { get; }

		IAgentConfigurationController Configuration { get; }

		IRepository Repository { get; }

		bool IsCluster { get; }

		Guid ParentClusterId { get; }

		Guid ParentAgentId { get; }

		VirtualMachineType VirtualMachineType { get; }

		Version LastKnownVersion { get; }

		bool IsVirtual { get; }

		/// <summary>
		/// An object callers can lock on to coordinate work on this agent.
		/// </summary>
		object LockObject { get; }

		/// <summary>
		/// keepTrackingChanges is optional and defaults to false when omitted.
		/// </summary>
		void Delete(bool deleteRecoveryPoints, bool keepTrackingChanges = false);

		AgentMetadata GetMetadata(CancellationToken cancellationToken);

		AgentSummaryMetadata GetSummaryMetadata(CancellationToken cancellationToken);

		/// <summary>
		/// Unlike GetMetadata, the cached variants take no cancellation token; the optional wait
		/// flag defaults to false.
		/// </summary>
		AgentMetadata GetCachedMetadata(bool wait = false);

		AgentSummaryMetadata GetCachedSummaryMetadata();

		AgentInfo GetInfo();

		void RemoveAgentInfoCache();

		AgentInfoSummary GetInfoSummary();

		AgentDetailsInfo GetDetails();

		AgentExportStatusInfo GetExportStatusInfo(bool includeAdHocExports);

		void ForceMetadataCacheUpdate();

		AgentDashboardInfo GetDashboardInfo();
	}
}
