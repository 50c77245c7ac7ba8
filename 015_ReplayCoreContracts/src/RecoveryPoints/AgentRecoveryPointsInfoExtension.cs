/*
 * Converts a per-agent recovery point summary into the repository-side details type by copying its
 * fields one to one, with no lookups or conversions.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using Replay.Core.Contracts.Repositories;

    public static class AgentRecoveryPointsInfoExtension
    {
        /// <summary>
        /// This is an extension method. A null argument throws NullReferenceException at the first
        /// property read, because nothing checks it first.
        /// </summary>
        public static AgentRecoveryPointsDetails ToAgentRecoveryPointsDetails(
            this AgentRecoveryPointsInfo agentRecoveryPointsInfo)
        {
            // Each member is assigned directly, with no conversion or defaulting. Any member of
            // the details type not listed here keeps its own initial value, so a field added to
            // both types must also be added to this initializer to be carried over.
            return new AgentRecoveryPointsDetails
                                                 {
                                                     AgentId = agentRecoveryPointsInfo.AgentId,
                                                     AgentDisplayName = agentRecoveryPointsInfo.AgentDisplayName,
                                                     AgentKnown = agentRecoveryPointsInfo.AgentKnown,
                                                     IsEC2Instance = agentRecoveryPointsInfo.IsEC2Instance,
                                                     RecoveryPointCount = agentRecoveryPointsInfo.RecoveryPointCount,
                                                     ProtectedDataBytes = agentRecoveryPointsInfo.ProtectedDataBytes,
                                                     NewestDateTimestamp = agentRecoveryPointsInfo.NewestDateTimestamp,
                                                     OldestDateTimestamp = agentRecoveryPointsInfo.OldestDateTimestamp,
                                                     RepositorySummaryInfo = agentRecoveryPointsInfo.RepositorySummaryInfo,
                                                     SecondaryRepositorySummaryInfo =
                                                         agentRecoveryPointsInfo.SecondaryRepositorySummaryInfo,
                                                     IsEncryptedByRepository = agentRecoveryPointsInfo.IsEncryptedByRepository,
                                                     HasRecoveryPointsWithExchange =
                                                         agentRecoveryPointsInfo.HasRecoveryPointsWithExchange
                                                 };
        }
    }
}
