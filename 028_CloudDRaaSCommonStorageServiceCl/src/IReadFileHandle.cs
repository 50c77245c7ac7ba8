/*
 * A remote file handle used for reading, which also exposes an encryption key alongside the common
 * handle members.
 */
using Replay.Common.Containers.Contracts.Memory;
using System;
using Cloud.DRaaS.Common.Contracts.Nas;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    public interface IReadFileHandle : IRemoteFileHandle, IDisposable
    {
        IEncryptionKey EncryptionKey { get; }
    }
}
