/*
 * Processes batches of records held in unmanaged memory, given as IntPtr buffers with a record
 * count; the read and write passes each fill a separate processed buffer.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;

    public interface IO3ERecordProcessingPipeline : IDisposable
    {
        void ProcessRecordsForWrite(IntPtr recordsBuffer, IntPtr processedRecordsBuffer, IntPtr recordsMetadataBuffer, uint recordsCount);

        void ProcessRecordsForRead(IntPtr recordsBuffer, IntPtr processedRecordsBuffer, IntPtr recordsMetadataBuffer, uint recordsCount);

        /// <summary>
        /// Takes no output buffer, only a maximum result count.
        /// </summary>
        void CheckRecordIntegrity(IntPtr recordsBuffer, IntPtr recordsMetadataBuffer, uint recordsCount, uint maxCheckResultCount);
    }
}
