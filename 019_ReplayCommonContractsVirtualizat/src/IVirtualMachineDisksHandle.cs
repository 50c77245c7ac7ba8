/*
 * Disposable handle that looks up a virtual machine's disks by name and can swap one for another
 * IVirtualDisk.
 */
using System;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVirtualMachineDisksHandle : IDisposable
    {
        IVirtualDisk GetDisk(string name);

        void ReplaceDisk(string name, IVirtualDisk newDisk);
    }
}
