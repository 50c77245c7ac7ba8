namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// A file version opened for reading and writing at once.
    /// </summary>
    public interface IFileVersionReaderWriter : IFileVersionReader, IFileVersionWriter
    {
    }
}
