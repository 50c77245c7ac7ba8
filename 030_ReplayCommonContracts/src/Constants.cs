namespace Replay.Common.Contracts
{
    /// <summary>
    /// XML namespaces of the common data contracts.
    /// </summary>
    public static partial class Constants
    {
        public const string ManagementRoot = "http://ralridor.com/management/api/2010/05";

        public const string XmlNamespace = "http://ralridor.com/management/api/2010/05";
    }
}
