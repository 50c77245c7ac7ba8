/*
 * Abstract base for every kind of nightly job setting. It holds the switch that enables the job,
 * and its KnownType list names the derived setting types. The list is needed because the data
 * contract serializer accepts a derived type, where NightlySettings is declared, only if that type
 * is listed. A new derived setting type sent through a NightlySettings member must be added to
 * this list, or serialization of it fails. The class is also marked for binary serialization, so
 * derived types need to be serializable as well.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.O3E.Phantom.Migration;
using Replay.Core.Contracts.DeferredDelete;
using Replay.Core.Contracts.Exchange.ChecksumChecks;
using Replay.Core.Contracts.HyperV;
using Replay.Core.Contracts.HyperV.SettingsConfiguration;
using Replay.Core.Contracts.LogTruncation;
using Replay.Core.Contracts.Oracle.IntegrityCheck;
using Replay.Core.Contracts.Oracle.LogTruncation;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints.Checks;
using Replay.Core.Contracts.Rollup;
using Replay.Core.Contracts.Sql;
using Replay.Core.Contracts.VSphere;
using Replay.Core.Contracts.Storage;
using Replay.Core.Contracts.Diagnostics;

namespace Replay.Core.Contracts.NightlyJobs
{
	[Serializable]
	[DataContract(Namespace = Constants.ServiceNamespace, Name = "nightlySettings")]
	[KnownType(typeof(AgentRetentionPolicy))]
	[KnownType(typeof(RollupServiceConfiguration))]
	[KnownType(typeof(DatabaseStorageConfiguration))]
	[KnownType(typeof(CoreDiagnosticsServiceConfiguration))]
	[KnownType(typeof(AttachabilitySettings))]
	[KnownType(typeof(AgentAttachabilitySettings))]
	[KnownType(typeof(ChecksumCheckSettings))]
	[KnownType(typeof(AgentRecoveryPointCheckSettings))]
	[KnownType(typeof(RecoveryPointsCheckSettings))]
	[KnownType(typeof(LogTruncationSettings))]
	[KnownType(typeof(AgentEsxVirtualMachineProtectionSettings))]
	[KnownType(typeof(VSphereNightlyJobsSettings))]
	[KnownType(typeof(AgentMigrationProgressInfo))]
	[KnownType(typeof(MigrationConfiguration))]
	[KnownType(typeof(NightlyDeferredDeleteSettings))]
	[KnownType(typeof(HyperVNightlyJobsSettings))]
	[KnownType(typeof(AgentHyperVServerProtectionSettings))]
	[KnownType(typeof(AgentOracleIntegrityCheckSettings))]
	[KnownType(typeof(OracleIntegrityCheckSettings))]
	[KnownType(typeof(OracleLogTruncationSettings))]
	[KnownType(typeof(AgentOracleLogTruncationSettings))]
	public abstract class NightlySettings
	{
		[DataMember(Name = "isNightlyJobEnabled")]
		public bool IsNightlyJobEnabled { get; set; }
	}
}
