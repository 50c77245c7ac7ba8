using Replay.Common.Contracts.Utilities.ProcessRunner;

namespace Replay.Common.Contracts.Utilities.ProcessRunner
{
    using System;
    using System.Threading;

    using Replay.Common.Contracts.Utilities.StatusWriter;

    /// <summary>
    /// A hyper thin object oriented interface over processes.
    /// </summary>
    /// <remarks>
    /// This interface derives from <see cref="IDisposable" /> so that unmanaged resources can easily and efficiently released
    /// via the <code>using</code>statement.
    /// </remarks>
    public interface IProcessRunner : IDisposable
    {
        /// <summary>
        /// This event will be fired when the underlaying process exit.
        /// </summary>
        event EventHandler Exited;

        /// <summary>
        /// Returns the OS process identifier of the underlying process.
        /// </summary>
        int ProcessId { get; }

        /// <summary>
        /// Returns the exit code of the underlying process.
        /// </summary>
        int ExitCode { get; }

        /// <summary>
        /// Returns whether the underlying process has been exited or not.
        /// </summary>
        bool HasExited { get; }

        /// <summary>
        /// Starts the underlying process. If the process is already started
        /// this method throws an exception.
        /// </summary>
        void Start();

        /// <summary>
        /// Waits indefinitly for the underlying process to exit.
        /// </summary>
        void Wait();

        /// <summary>
        /// Waits for the process to exit, and stops waiting if the token is cancelled.
        /// </summary>
        void Wait(CancellationToken cancellationToken);

        /// <summary>
        /// Waits for the underling process to exit, waiting the specified amount of time up to 'timeout' milliseconds.
        /// </summary>
        /// <param name="timeout">
        /// The amount of time to wait on the underling process to exit in milliseconds.
        /// </param>
        void Wait(uint timeout);

        /// <summary>
        /// Executes the underlying process.
        /// This method will Start the underlying process, write the output to a local variable, and then wait
        /// indefinitly for the underlying process to exit.
        /// </summary>
        /// <param name="waitTimeout">Throws an exception if the underlying process fails to exit in that many milliseconds</param>
        /// <param name="asyncReadOutput">
        /// Set this parameter to true to avoid having a deadlock if the called process writes a large amount of data to the stdout buffer.
        /// 
        /// see: http://msdn.microsoft.com/en-us/library/system.diagnostics.process.standardoutput.aspx#Y1110
        /// "The child process writes enough output to the redirected StandardOutput stream to fill the buffer.
        /// The parent process is directing output to the StandardOutput stream by reading from it synchronously.
        /// The child process writes enough output to the redirected StandardError stream to fill its buffer.
        /// This causes the child process to block. The parent process is still waiting to read from the StandardOutput stream."
        /// </param>
        void Execute(int waitTimeout = Timeout.Infinite, bool asyncReadOutput = false);

        /// <summary>
        /// Kills the underlying process.
        /// </summary>
        void Kill();
    }
}
