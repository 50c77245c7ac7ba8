/*
 * Disposable holder of an open file stream, with the file's name, capacity and last activity time.
 */
using System;
using System.IO;
using Cloud.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    public interface IFileHandleStreamContext : IDisposable
    {
        #region Properties

        UInt64 FileCapacity { get; }
        String FileName { get; }
        Stream FileHandleStream { get; }
        DateTime LastActivity { get; }

        #endregion // Properties
    }
}
