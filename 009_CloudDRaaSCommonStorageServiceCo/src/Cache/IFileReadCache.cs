/*
 * Disposable contract for reading a file range at a 64-bit offset into a native pointer or a
 * managed array, plus cache usage statistics.
 */
using System;

namespace Cloud.DRaaS.Common.StorageService.Common.Cache
{
  public interface IFileReadCache : IDisposable
  {
    uint ReadFileToDestinationPtr(IntPtr buffer, uint bufferOffset, ulong offset, uint length);
    uint ReadFileToBuffer(byte[] buffer, uint bufferOffset, ulong offset, uint length);
    CacheUsageStatisticInfo GetCacheStatistic();
  }
}
