/*
 * Low-level recovery point file that works on raw pointers. The interface is declared unsafe, so
 * callers need an unsafe context.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;

    public unsafe interface INativeRpfsFile : IDisposable
    {
        ulong FileId { get; }
        bool ClosedImproperly { get; }
        ulong Size { get; }

        void Close();
        void Delete();
        /// <summary>
        /// Read and Write take a raw byte pointer and a pointer to a status word, and report
        /// completion through OperationCompletionCallback along with the caller's state.
        /// </summary>
        void Read(byte* data, ulong offset, uint length, OperationCompletionCallback completionCallback, object state, ulong* operationStatus);
        void Write(byte* data, ulong offset, uint length, OperationCompletionCallback completionCallback, object state, ulong* operationStatus);
    }
}
