using System;
using System.Runtime.InteropServices;
using Mono.Unix.Native;
using Replay.Logging;

namespace Replay.Common.Implementation.Win32Api
{
    public static class ZeroCopy
    {
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr sendfile64(int out_fd, int in_fd, ref ulong offset, UIntPtr count);

        /// <summary>
        /// Loops until length bytes have gone through sendfile64. It advances currentOffset itself,
        /// so the source descriptor's own file position is left alone.
        /// </summary>
        public static void Copy(int inFd, int outFd, ulong offset, uint length)
        {
            UIntPtr countRemaining = new UIntPtr(length);
            ulong currentOffset = offset;
            while (countRemaining.ToUInt64() > 0)
            {
                IntPtr ret = sendfile64(outFd, inFd, ref currentOffset, countRemaining);
                /* Negative return values indicate an error */
                if (ret.ToInt64() < 0)
                {
                    int errno = (int)Stdlib.GetLastError();

                    switch (errno)
                    {
                        // These are transient errors, so the same count is retried.
                        case (int)Errno.EINTR: /* Interrupted system call. */
                        case (int)Errno.EAGAIN: /* Try again. */
                            continue;
                    }

                    if (errno != (int)Errno.EAGAIN)
                    {
                        string error = Stdlib.strerror((Errno)errno);
                        throw new InvalidOperationException(string.Format("Copy operation offset '{0}' length '{1}' failed with error '{2} - {3}'",
                            offset, length, (Errno)errno, error));
                    }
                }
                else
                {
                    if (ret.ToInt64() == 0)
                    {
                        throw new InvalidOperationException(string.Format("Copy operation offset '{0}' length '{1}' reached end of file with '{2}' bytes remaining",
                            offset, length, countRemaining));
                    }
                    _logger.Trace("Sent '{0}' bytes from offset '{1}'", ret, currentOffset);
                    // Only the remaining count is reduced, because the kernel has already moved
                    // currentOffset forward. For example, a length of 1000 with 600 sent leaves
                    // 400. A return of 0 means the source ended early and is rejected above.
                    countRemaining = UIntPtr.Subtract(countRemaining, ret.ToInt32());
                }
            }
        }

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
    }
}
