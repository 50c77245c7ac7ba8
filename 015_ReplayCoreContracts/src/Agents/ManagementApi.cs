namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// XML namespace of the agents' management contracts.
    /// </summary>
    public static class ManagementApi
    {
        public const string Namespace = "http://ralridor.com/management/api/2010/05";
    }
}
