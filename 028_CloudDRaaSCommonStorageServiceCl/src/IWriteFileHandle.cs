/*
 * A writable remote handle that can be saved as a SavedFileHandle.
 */
using System;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    public interface IWriteFileHandle : IRemoteFileHandle, IDisposable
    {
        SavedFileHandle SaveFileHandle();
    }
}
