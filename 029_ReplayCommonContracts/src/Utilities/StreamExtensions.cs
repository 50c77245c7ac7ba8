using System;
using System.Threading;

namespace Replay.Common.Contracts.Utilities
{
    public static class StreamExtensions
    {
        /// <summary>
        /// 	Performs a blocking read operation from a stream to a buffer in a manner that will not exit until the full count of bytes requested has been read.
        /// 	Otherwise, it would be possible for Stream.Read() to perform a partial read, only receiving a few bytes. In contrast, this method will block until
        /// 	the full count is received or the stream ends.
        /// </summary>
        /// <param name = "stream"></param>
        /// <param name = "buffer">A buffer for the data stream </param>
        /// <param name = "offset">The offset in the buffer at which to begin capturing data from the stream </param>
        /// <param name = "count">The number of bytes to read before the operation is complete </param>
        /// <param name="cancellationToken"></param>
        public static void ReadToBuffer(this System.IO.Stream stream, byte[] buffer, int offset, int count, CancellationToken cancellationToken)
        {
            int bytesRead;

            do
            {
                // Cancellation is checked before and after each read, but a Read call that is
                // already blocked is not interrupted.
                cancellationToken.ThrowIfCancellationRequested();
                bytesRead = stream.Read(buffer, offset, count);
                cancellationToken.ThrowIfCancellationRequested();
                // Moving the offset forward and shrinking the count lets each later read fill only
                // the part still empty; for example, asking for 100 bytes and getting 40 leaves 60
                // to read, starting at offset+40.
                offset += bytesRead;
                count -= bytesRead;
            } while (count > 0 && bytesRead > 0);
        }

        /// <summary>
        /// 	Performs a blocking read operation from a stream to a buffer in a manner that will not exit until the full count of bytes requested has been read.
        /// 	Otherwise, it would be possible for Stream.Read() to perform a partial read, only receiving a few bytes. In contrast, this method will block until
        /// 	the full count is received or the stream ends.
        /// </summary>
        /// <param name = "stream"></param>
        /// <param name = "buffer">A buffer for the data stream </param>
        /// <param name = "offset">The offset in the buffer at which to begin capturing data from the stream </param>
        /// <param name = "count">The number of bytes to read before the operation is complete </param>
        public static void ReadToBuffer(this System.IO.Stream stream, byte[] buffer, int offset, int count)
        {
            ReadToBuffer(stream, buffer, offset, count, CancellationToken.None);
        }

        /// <summary>
        /// The timeout applies to each BeginRead separately, not to the whole operation, so total
        /// time can be a multiple of it. A read that returns 0 ends the loop quietly, leaving the
        /// buffer partly filled.
        /// </summary>
        public static void ReadToBufferAsync(this System.IO.Stream stream, byte[] buffer, int offset, int count, TimeSpan timeout)
        {
            int bytesRead;

            do
            {
                var result = stream.BeginRead(buffer, offset, count, null, null);
                // A timeout throws without calling EndRead, so that read may still be pending on
                // the stream.
                if (!result.AsyncWaitHandle.WaitOne(timeout))
                    throw new TimeoutException();
                bytesRead = stream.EndRead(result);
                offset += bytesRead;
                count -= bytesRead;

            } while (count > 0 && bytesRead > 0);
        }

        /// <summary>
        /// This makes a single write; a timeout throws and EndWrite is not called.
        /// </summary>
        public static void WriteToBufferAsync(this System.IO.Stream stream, byte[] buffer, int offset, int count, TimeSpan timeout)
        {
            var result = stream.BeginWrite(buffer, offset, count, null, null);
            if (!result.AsyncWaitHandle.WaitOne(timeout))
                throw new TimeoutException();
            stream.EndWrite(result);
        }
    }
}
