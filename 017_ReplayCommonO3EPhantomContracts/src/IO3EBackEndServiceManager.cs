/*
 * Manages the back-end services: reads their status, sets limits on open images, clients,
 * connections, replication connections and I/O threads, and starts, stops or restarts them.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    public interface IO3EBackEndServiceManager
    {
        O3EServiceStatusInfo ServiceStatusInfo { get; }

        void SetMaxOpenImagesValue(uint value);

        void SetMaxClientsValue(uint value);

        void SetMaxConnectionsValue(uint value);

        void SetMaxReplicationConnectionsValue(uint value);

        void SetMaxInputOutputThreads(uint value);

        void RestartServices();

        void StopServices();

        void StartServices();

        bool CheckAdministratorPrivileges(string userName, string password);
    }
}
