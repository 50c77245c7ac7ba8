namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    /// <summary>
    /// The methods by that virtual disk techniques are used
    /// </summary>
    public enum RestoreOption
    {
        /// <summary>
        /// Zero is the default, so an unset option picks no restore method.
        /// </summary>
        None = 0,
        CopyToFileSystem = 1,
        UploadToBlockBlob = 2
    }
}
