/*
 * Disposable contract that exposes the set's volumes through one collection-returning method.
 */
using System;
using System.Collections.Generic;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVirtualDiskSet : IDisposable
    {
        ICollection<IVirtualDiskVolume> GetVolumes();
    }
}
