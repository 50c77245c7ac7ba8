namespace Cloud.DRaaS.Common.Contracts.VFS.Requests
{
    /// <summary>
    /// Reusable enumeration for generating download links for files and directories.
    /// </summary>
    public enum FileDownloadStatus
    {
        /// <summary>
        /// None is zero, so an unset status means no link generation has begun.
        /// </summary>
        None = 0,
        Running = 1,
        Faulted = 2,
        Completed = 3,
    }
}
