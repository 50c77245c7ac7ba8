namespace Cloud.DRaaS.Common.StorageService.Client
{
    /// <summary>
    /// Handle of a writable data file, which can be read and written.
    /// </summary>
    public interface IReadWriteFileHandle : IReadFileHandle, IWriteFileHandle
    {
    }
}
