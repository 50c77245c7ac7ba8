namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>
    /// XML namespace and member orders of the virtualization data contracts.
    /// </summary>
    public static class StringLiterals
    {
        public const string ManagementApiNamespace = "http://ralridor.com/management/api/2010/05";

        public const int RankOne = 1;

        public const int RankTwo = 2;
    }
}
