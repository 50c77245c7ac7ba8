/*
 * A disposable native virtual disk handle that can be attached with flags and parameters,
 * detached, closed or taken offline writable. It reports the physical path, size information and
 * disk identifier, and keeps custom metadata as byte arrays keyed by Guid.
 */
using System;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Common.Contracts.Win32Api.NativeTypes.VhdApi;

namespace Replay.Common.Contracts.Win32Api
{
    public interface IVirtualHardDisk : IDisposable
    {
        ISaferFileHandle VirtualDiskHandle { get; }

        void Attach(AttachVirtualDiskFlags flags, AttachVirtualDiskParameters parameters);

        void Detach();

        string GetPhysicalPath();

        GetVirtualDiskInfoSize GetSizeInformation();

        Guid GetDiskIdentifier();

        void TakeOfflineWritable();

        void Close();

        void WriteCustomMetadata(Guid key, byte[] value);

        byte[] ReadCustomMetadata(Guid key);

        void DeleteCustomMetadata(Guid key);
    }
}
