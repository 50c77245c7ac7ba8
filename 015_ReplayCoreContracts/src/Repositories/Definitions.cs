namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// XML namespace that the repository contracts have kept from the first API.
    /// </summary>
    public static class Definitions
    {
        public const string NamespaceOld = "http://ralridor.com/management/api/2010/05";
    }
}
