namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// XML namespace of the agents' and groups' contracts.
    /// </summary>
    public static class WCFServiceModelConstants
    {
        public const string Namespace = "http://ralridor.com/management/api/2010/05";
    }
}
