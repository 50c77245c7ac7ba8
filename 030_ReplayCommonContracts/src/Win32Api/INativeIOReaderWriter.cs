namespace Replay.Common.Contracts.Win32Api
{
    /// <summary>
    /// A file opened for both reading and writing.
    /// </summary>
    public interface INativeIOReaderWriter : INativeIOReader, INativeIOWriter
    {
    }
}
