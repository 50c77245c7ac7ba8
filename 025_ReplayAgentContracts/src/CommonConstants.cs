namespace Replay.Agent.Contracts
{
    /// <summary>
    /// Constants shared by the agent's management contracts.
    /// </summary>
    public static class CommonConstants
    {
        public const string ManagementNamespace = "http://ralridor.com/management/api/2010/05";
    }
}
