/*
 * Stream helpers that read and write a four-byte record count, split a byte range into fixed-size
 * blocks, and stop waiting on a task when a token is canceled. The count goes through
 * BitConverter, so it uses the machine's byte order, and a count written on one machine reads back
 * the same only on a machine with the same endianness.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Common.Implementation.Utilities
{
    public static class StreamExtensions
    {
        public static UInt32 ReadRecordCount(this Stream stream)
        {
            var recordCountBuffer = new byte[sizeof(UInt32)];

            // One Read call must return all four bytes; a stream that returns fewer in one call
            // throws the same error as a stream that is too short.
            if (stream.Read(recordCountBuffer, 0, recordCountBuffer.Length) != recordCountBuffer.Length)
            {
                throw new InvalidOperationException("Stream is too short");
            }

            return BitConverter.ToUInt32(recordCountBuffer, 0);
        }

        public static async Task<UInt32> ReadRecordCountAsync(
            this Stream stream, 
            CancellationToken ct)
        {
            var recordCountBuffer = new byte[sizeof(UInt32)];

            if (await stream.ReadAsync(recordCountBuffer, 0, recordCountBuffer.Length, ct) != recordCountBuffer.Length)
            {
                throw new InvalidOperationException("Stream is too short");
            }

            return BitConverter.ToUInt32(recordCountBuffer, 0);
        }

        public static void WriteRecordCount(this Stream stream, UInt32 recordCount)
        {
            var buffer = BitConverter.GetBytes(recordCount);

            stream.Write(buffer, 0, buffer.Length);
        }

        public static Task WriteRecordCountAsync(
            this Stream stream,
            UInt32 recordCount, 
            CancellationToken ct)
        {
            var buffer = BitConverter.GetBytes(recordCount);

            return stream.WriteAsync(buffer, 0, buffer.Length, ct);
        }

        public static IEnumerable<IndexLengthPair> MakeBlockRange(
            UInt64 offset, 
            UInt64 count, 
            UInt64 blockSize)
        {
            // Example: offset 100, count 10 and blockSize 4 yield (100,4), (104,4) and the tail
            // (108,2), while count 0 yields nothing. The body runs lazily, so a zero blockSize
            // throws DivideByZeroException at the first enumeration.
            var blocksCount = count / blockSize;

            for (UInt64 i = 0; i < blocksCount; i++)
            {
                UInt64 index = offset + i * blockSize;

                yield return new IndexLengthPair { Index = index, Length = blockSize };
            }

            var tail = count % blockSize;

            if (tail != 0)
            {
                yield return new IndexLengthPair { Index = offset + blocksCount * blockSize, Length = tail };
            }
        }

        public static async Task<T> WithCancellation<T>(
            this Task<T> task, 
            CancellationToken cancellationToken)
        {
            var tcs = new TaskCompletionSource<bool>();

            // A token that is already canceled runs the callback at once. On cancellation the
            // method throws, but the original task keeps running.
            using (cancellationToken.Register(s => ((TaskCompletionSource<bool>)s).TrySetResult(true), tcs))
            {
                if (task != await Task.WhenAny(task, tcs.Task))
                {
                    throw new OperationCanceledException(cancellationToken);
                }
            }

            return await task;
        }
    }
}
