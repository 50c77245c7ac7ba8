namespace Replay.Common.O3E.Phantom.Contracts
{
    /// <summary>
    /// Questions about a server's state.
    /// </summary>
    public static class ServerStateExtensions
    {
        public static bool IsOperationalOrMaintenance(this ServerState state)
        {
            return state == ServerState.Operational || state == ServerState.Maintenance;
        }
    }
}
