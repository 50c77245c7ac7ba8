/*
 * A disposable open file, read and written by offset and length, resizable with Truncate, that can
 * close while reporting dedupe statistics.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using System;
    using Data;

    public interface IFile : IDisposable
    {
        ulong Size { get; }

        /// <summary>
        /// Reads and writes accept either a managed byte array or an unmanaged IntPtr buffer.
        /// </summary>
        ulong Read(ulong offset, ulong length, byte[] buffer, ReadPriority priority = ReadPriority.Medium, ReadAheadConf readAhead = ReadAheadConf.On);

        ulong Read(ulong offset, ulong length, IntPtr buffer, ReadPriority priority = ReadPriority.Medium, ReadAheadConf readAhead = ReadAheadConf.On);

        ulong Write(ulong offset, ulong length, byte[] buffer);

        ulong Write(ulong offset, ulong length, IntPtr buffer);

        void Truncate(ulong newSize);

        DedupeStats CloseAndReportDedupeStats();

        void Flush();
    }
}
