/*
 * A disposable process abstraction shaped like System.Diagnostics.Process. StartInfo is settable
 * and Start launches the process. Output and error are available as readers or as line events
 * after BeginOutputReadLine and BeginErrorReadLine. Waits can be unbounded, cancellable or timed,
 * while ExitCode, HasExited and the Exited event report the end, and Kill terminates the process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Replay.Common.Contracts.Win32Api
{
    public interface IProcessDescriptor : IDisposable
    {
        event DataReceivedEventHandler OutputDataReceived;

        event DataReceivedEventHandler ErrorDataReceived;

        event System.EventHandler Exited;

        int ExitCode { get; }

        bool HasExited { get; }

        int ProcessId { get; }

        SafeHandle Handle { get; }

        StreamReader StandardOutput { get; }

        StreamReader ErrorOutput { get; }

        ProcessStartInfo StartInfo { get; set; }

        void Start();

        void WaitForExit();

        void WaitForExit(CancellationToken cancellationToken);

        void WaitForExit(uint timeout);

        void Kill();

        void BeginOutputReadLine();

        void BeginErrorReadLine();
    }
}
