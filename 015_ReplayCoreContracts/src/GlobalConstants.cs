namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespace of the backup and repository contracts.
    /// </summary>
    public static class GlobalConstants
    {
        public const string Namespace = "http://ralridor.com/management/api/2010/05";
    }
}
