namespace Replay.Reporting.Contracts
{
    /// <summary>
    /// The XML namespace of the reporting data contracts.
    /// </summary>
    public static class ManagementNamespace
    {
        public const string Namespace = "http://reporting.example/management/api/2010/05";
    }
}
