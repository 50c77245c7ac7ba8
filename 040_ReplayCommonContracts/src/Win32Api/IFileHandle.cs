/*
 * Pairs a name with the SafeFileHandle it exposes, and can be disposed.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace Replay.Common.Contracts.Win32Api
{
    public interface IFileHandle : IDisposable
    {

        string Name { get; }

        SafeFileHandle SafeFileHandle { get; }
    }
}
