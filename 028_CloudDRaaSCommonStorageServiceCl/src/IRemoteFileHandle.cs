/*
 * Members shared by read and write handles: the server-side handle id, block size, data and
 * compression processors, and per-handle byte counters in Stats.
 */
using System;
using Cloud.DRaaS.Common.Contracts.Storage;
using Cloud.DRaaS.Common.StorageService.Common;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    public interface IRemoteFileHandle : IDisposable
    {
        FileHandleId FileHandleId { get; }

        uint BlockSize { get; }

        StorageServiceClientStats Stats { get; }

        IDataProcessor DataProcessor { get; }
        ICompressionDataProcessor CompressionDataProcessor { get; }
    }
}
