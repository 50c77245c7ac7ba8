/*
 * Init takes the device, the socket directory and a timeout that defaults to 0; Read fills buffer
 * with length bytes from offset.
 */
using System;

namespace Replay.Common.Contracts.Rollback
{
    public interface IRollbackDataReader: IDisposable
    {
        void Init(string nbdDevice, string socketDirectory, uint networkTimeoutInSeconds = 0);

        void Read(byte[] buffer, ulong offset, uint length);
    }
}
