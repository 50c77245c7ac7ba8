namespace Replay.Core.Contracts
{
    /// <summary>
    /// XML namespaces of the deferred delete, diagnostics and Exchange contracts, by API and version.
    /// </summary>
    public static class O3Namespace
    {
        public static class Management
        {
            public static class Api
            {
                public static class _2010
                {
                    public const string _05 = "http://ralridor.com/management/api/2010/05";
                }
            }
        }
    }
}
