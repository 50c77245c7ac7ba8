using Replay.Core.Contracts.Configuring;
using Replay.Core.Contracts.Events.Configuration;
using Replay.Core.Contracts.Exchange;
using Replay.Core.Contracts.Export;
using Replay.Core.Contracts.Metadata;
using Replay.Core.Contracts.O3E.Phantom.Migration;
using Replay.Core.Contracts.Oracle;
using Replay.Core.Contracts.Rollup;
using Replay.Core.Contracts.Sql;
using Replay.Core.Contracts.VSphere;
using Replay.Core.Contracts.RecoveryPoints.Checks;
using Replay.Core.Contracts.Replication;
using Replay.Core.Contracts.HyperV.SettingsConfiguration;

namespace Replay.Core.Contracts.Agents.Configuration
{
    /// <summary>
    /// Agent configuration controller.
    /// </summary>
    public interface IAgentConfigurationController
    {
        /// <summary>
        /// Access recovery points checks history configurator.
        /// </summary>
        IConfigurator<AgentRecoveryPointCheckSettings> RecoveryPointCheckSettings { get; }

        /// <summary>
        /// Access Exchange settings configurator.
        /// </summary>
        IConfigurator<AgentExchangeServerSettings> ExchangeSettings { get; }

        /// <summary>
        /// Access protection settings configurator.
        /// </summary>
        IConfigurator<AgentProtectionSettings> ProtectionSettings { get; }

        /// <summary>
        /// Access transfer configurator.
        /// </summary>
        IAgentTransferConfigurator OfTransfer { get; }

        /// <summary>
        /// Access retention policy configurator.
        /// </summary>
        IConfigurator<AgentRetentionPolicy> RetentionPolicy { get; }

        /// <summary>
        /// Access local replication settings configurator.
        /// </summary>
        IConfigurator<AgentReplicationSettings> ReplicationSettings { get; }
        
        /// <summary>
        /// Access alert settings configurator.
        /// </summary>
        IConfigurator<AgentAlertSettings> AlertSettings { get; }

        /// <summary>
        /// Access SQL settings configurator.
        /// </summary>
        IConfigurator<AgentSqlSettings> SqlSettings { get; }

        /// <summary>
        /// Access Oracle settings configurator.
        /// </summary>
        IConfigurator<AgentOracleSettings> OracleSettings { get; }

        /// <summary>
        /// Access protection configurator.
        /// </summary>
        IAgentProtectionConfigurator OfProtection { get; }

        /// <summary>
        /// Access export settings configurator.
        /// </summary>
        IConfigurator<AgentExportConfiguration> OfExport { get; }

        /// <summary>
        /// Access ESXi server protection configurator
        /// </summary>
        IConfigurator<AgentEsxServerProtectionSettings> EsxServerProtectionSettings { get; }

        /// <summary>
        /// Access ESXi virtual machine protection settings configurator.
        /// </summary>
        IConfigurator<AgentEsxVirtualMachineProtectionSettings> EsxVirtualMachineProtectionSettings { get; }

        /// <summary>
        /// Access Agent recovery points info configurator.
        /// </summary>
        IConfigurator<AgentRecoveryPointsInfoSettings> AgentRecoveryPointsInfo { get; }

        /// <summary>
        /// Access HyperV server protection settings configurator.
        /// </summary>
        IConfigurator<AgentHyperVServerProtectionSettings> HyperVServerProtectionSettings { get; }

        /// <summary>
        /// Access HyperV virtual machine protection settings configurator.
        /// </summary>
        IConfigurator<AgentHyperVVirtualMachineProtectionSettings> HyperVVirtualMachineProtectionSettings { get; }

        /// <summary>
        /// Access migration configurator.
        /// </summary>
        IConfigurator<AgentMigrationProgressInfo> MigrationConfiguration { get; }

        /// <summary>
        /// Access metadata gathering configurator.
        /// </summary>
        IConfigurator<AgentMetadataGatheringSettings> MetadataGathering { get; }
    }
}
