/*
 * A disposable base for the wim objects, exposing a raw native handle.
 */
using System;

namespace Replay.Common.Contracts.Win32Api
{
    public interface IWimObject : IDisposable
    {
        IntPtr Handle { get; }
    }
}
