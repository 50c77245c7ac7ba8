namespace Cloud.DRaaS.Common.StorageService.Client
{
    /// <summary>
    /// Handle of a file opened for deletion.
    /// </summary>
    public interface IDeletionFileHandle : IRemoteFileHandle
    {
    }
}
