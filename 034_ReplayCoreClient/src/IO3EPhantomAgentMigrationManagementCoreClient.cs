/*
 * Declares the client contract for agent migration: ConfigureAgentMigration takes
 * AgentMigrationParameters and returns a response, and ContinueAgentMigration takes a jobId
 * string; each has a Task-returning Start twin.
 */
namespace Replay.Core.Client
{
    using System.Threading.Tasks;

    using Replay.Core.Contracts.O3E.Phantom.Migration;

    public interface IO3EPhantomAgentMigrationManagementCoreClient
    {
        void ResetConnection();

        ConfigureAgentMigrationResponse ConfigureAgentMigration(
            AgentMigrationParameters migrationParameters);

        Task<ConfigureAgentMigrationResponse> StartConfigureAgentMigration(
            AgentMigrationParameters migrationParameters);

        void ContinueAgentMigration(
            string jobId);

        Task StartContinueAgentMigration(
            string jobId);
    }
}
