/*
 * Disposable volume contract exposing an ordinal and mount state; mounting takes a read-only flag
 * and dismounting a force flag.
 */
using System;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVirtualDiskVolume : IDisposable
    {
        uint Ordinal { get; }

        bool IsMounted { get; }

        string MountPoint { get; }

        void Mount(bool readOnly);

        void Dismount(bool forceDismount);
    }
}
