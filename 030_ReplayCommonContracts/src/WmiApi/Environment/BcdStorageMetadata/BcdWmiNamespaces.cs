namespace Replay.Common.Contracts.WmiApi.Environment.BcdStorageMetadata
{
    /// <summary>
    /// List of namespaces for BCD settings.
    /// </summary>
    public static class BcdWmiNamespaces
    {
        /// <summary>
        /// WMI root namespace.
        /// </summary>
        public const string WmiRoot = @"root\WMI";

        /// <summary>
        /// BCD store class.
        /// </summary>
        public const string BcdStoreClass = @"root\WMI:BcdStore";

        /// <summary>
        /// BCD object.
        /// </summary>
        public const string BcdObjectClass = @"root\WMI:BcdObject";

        /// <summary>
        /// Default BCD store class instance.
        /// </summary>
        public const string DefaultBcdStoreClass = @"root\wmi:BcdStore.FilePath=""""";
    }
}
