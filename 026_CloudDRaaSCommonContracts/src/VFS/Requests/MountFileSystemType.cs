namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    /// <summary>
    /// Defines the type of the mount volume request to VFS.
    /// </summary>
    public enum MountFileSystemType
    {
        /// <summary>
        /// None is zero, so an unset mount type requests no mode.
        /// </summary>
        None = 0,
        ReadOnly = 1,
        /// <summary>
        /// Read-only mount that also keeps earlier writes.
        /// </summary>
        ReadOnlyWithPreviousWrites = 2,
        Writable = 3,
        WritableWithPreviousWrites = 4
    }
}
