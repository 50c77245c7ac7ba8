/*
 * Base for native I/O objects that expose one disposable file handle.
 */
using System;

namespace Replay.Common.Contracts.Win32Api
{
    public interface INativeIO : IDisposable
    {
        IFileHandle FileHandle { get; }
    }
}
