namespace Replay.Common.VddkApi.Contracts
{
    using System;

    /// <summary>
    /// An open virtual disk; disposing it closes the disk.
    /// </summary>
    public interface IVddkDiskHandle : IDisposable
    {
    }
}
