/*
 * Mirrors the SafeHandle surface (validity, closing, disposal, reference counting and raw handle
 * access) and adds the stack trace captured at allocation.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace Replay.Common.Contracts.Win32Api
{
    public interface ISaferFileHandle
    {
        string AllocationStackTrace { get; }
        bool IsInvalid { get; }
        bool IsClosed { get; }

        IntPtr DangerousGetHandle();
        void Close();
        void Dispose();
        void SetHandleAsInvalid();
        void DangerousAddRef(ref bool success);
        void DangerousRelease();
    }
}
