namespace Cloud.Common.Contracts.DRaaSPlugin
{
    /// <summary>
    /// Defines a list of drive types that can be supported.
    /// </summary>
    public enum DriveType
    {
        /// <summary>
        /// No drive.
        /// </summary>
        None = 0,

        /// <summary>
        /// An encrypted NTFS formatted drive.
        /// </summary>
        EncryptedNtfs = 1,

        /// <summary>
        /// A network mapped drive supporting UniversalNamingConvention paths (i.e., '\\server\share\path\directory').
        /// </summary>
        Network
    }
}
