namespace Replay.Agent.Contracts
{
    /// <summary>
    /// XML namespaces of the agent's service contracts.
    /// </summary>
    public static class Namespaces
    {
        public const string ContractInterfacesNamespace = "http://ralridor.com/management/api/2010/05";
    }
}
