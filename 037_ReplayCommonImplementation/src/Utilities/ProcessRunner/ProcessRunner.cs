using System;
using System.Diagnostics;
using System.Threading;
using Replay.Common.Contracts.Utilities.ProcessRunner;
using Replay.Common.Contracts.Utilities.StatusWriter;
using Replay.Logging;
using Replay.Localization.Base.Contracts;
using System.IO;


namespace Replay.Common.Implementation.Utilities.ProcessRunner
{
    /// <summary>
    /// basic implementation of IProcessRunner
    /// </summary>
    public class ProcessRunner : IProcessRunner
    {
        /// <summary>
        /// Variable to hold logger
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Variable to hold process start information
        /// </summary>
        private readonly ProcessStartInfo _processStartInfo;

        /// <summary>
        /// Variable to hold process status writer
        /// </summary>
        private readonly IStatusWriter _statusWriter;

        /// <summary>
        /// Variable to hold process that shoul be started
        /// </summary>
        private Process _process;

        /// <summary>
        /// Process runner disposable flag
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessRunner"/> class
        /// </summary>
        /// <param name="processStartInfo">Process instance</param>
        /// <param name="statusWriter">Status writer</param>
        public ProcessRunner(ProcessStartInfo processStartInfo, IStatusWriter statusWriter)
        {
            // The same ProcessStartInfo object is kept, so Start and Execute change the caller's
            // instance when they set the redirect and window options on it.
            _processStartInfo = processStartInfo;
            _statusWriter = statusWriter;
        }

        /// <summary>
        /// ProcessRunner class destructor
        /// </summary>
        ~ProcessRunner()
        {
            // Called with false, so the finalizer only marks the runner disposed and drops the
            // process reference; the Process and the status writer are not touched from the
            // finalizer thread.
            Dispose(false);
        }

        /// <summary>
        /// Occurs when process has exited
        /// </summary>
        public event EventHandler Exited;

        /// <summary>
        /// Gets underlying child process identifier
        /// </summary>
        public int ProcessId
        {
            // Only valid after Start, Execute or ExecuteEx has created the process; before that
            // and after Dispose, _process is null and this throws.
            get { return _process.Id; }
        }

        /// <summary>
        /// Gets underlying child process exit code
        /// </summary>
        public int ExitCode
        {
            // Process.ExitCode throws until the child has exited.
            get { return _process.ExitCode; }
        }

        /// <summary>
        /// Gets value indicating whether child process exited or not
        /// </summary>
        public bool HasExited
        {
            get { return _process.HasExited; }
        }
        /// <summary>
        /// Gets process status writer
        /// </summary>
        protected IStatusWriter StatusWriter
        {
            get { return _statusWriter;  }
        }

        /// <summary>
        /// Start current child process
        /// </summary>
        public void Start()
        {
            // Each call creates a new Process, replacing any earlier one without disposing it.
            _process = new Process();
            _process.StartInfo = _processStartInfo;
            _process.StartInfo.UseShellExecute = false;
            _process.StartInfo.RedirectStandardOutput = true;
            _process.StartInfo.RedirectStandardError = true;
            // Required for the Exited event to be raised at all.
            _process.EnableRaisingEvents = true;
            _process.OutputDataReceived += DataReceivedEventHandler;
            _process.ErrorDataReceived += ErrorDataReceivedEventHandler;
            // This copies the subscribers of Exited as they are now; handlers added to this
            // runner's Exited after Start are not forwarded.
            _process.Exited += Exited;

            if (!_process.Start())
            {
                throw new InvalidOperationException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.ProcessDidNotStartedWithArguments, _processStartInfo.FileName, _processStartInfo.Arguments));
            }

            _logger.Trace("The process '{0}' with PID {1} has been started.", _process.StartInfo.FileName, _process.Id);

            // Async line reading can only begin after Start. Both streams are drained as data
            // arrives, so lines reach the status writer while the child runs.
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
        }

        /// <summary>
        /// Wait until current process does not done
        /// </summary>
        public void Wait()
        {
            // The parameterless WaitForExit also waits for the redirected async output to be fully
            // delivered before the exit code is checked.
            _process.WaitForExit();

            CheckProcessExitCode();
        }

        /// <summary>
        /// Wait until current process does not done or timeout is expired
        /// </summary>
        /// <param name="timeout">Timeout in milliseconds to wait for the process</param>
        public void Wait(uint timeout)
        {
            // The cast wraps values above int.MaxValue to negative numbers; uint.MaxValue becomes
            // -1, which waits forever. On timeout nothing is thrown and the child keeps running.
            if (_process.WaitForExit((int)timeout))
            {
                CheckProcessExitCode();
            }
        }

        /// <summary>
        /// Wait until current process does not done or until a cancellation token fires
        /// </summary>
        /// <param name="cancellationToken">Cancellation token to cancel
        /// kill child process and throw exception in case of fire</param>
        public void Wait(CancellationToken cancellationToken)
        {
            // ownsHandle is false so disposing this wrapper leaves the Process's own handle open.
            using (var processHandle = new Microsoft.Win32.SafeHandles.SafeWaitHandle(_process.Handle, ownsHandle: false))
            using (var targetEvent = new ManualResetEvent(initialState: false))
            {
                // The event's handle is replaced by the process handle, so the event becomes
                // signalled when the child exits.
                targetEvent.SafeWaitHandle = processHandle;

                // Index 1 is the cancellation token. If both are signalled, WaitAny returns the
                // lowest index, so an exit already reached takes precedence over cancellation.
                if (WaitHandle.WaitAny(new WaitHandle[] { targetEvent, cancellationToken.WaitHandle }) == 1)
                {
                    // The child is killed before throwing so it does not outlive the cancelled
                    // caller.
                    Kill();
                    throw new OperationCanceledException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.ProcessHasBeenCancelled, _processStartInfo.FileName));
                }
                else
                {
                    CheckProcessExitCode();
                }
            }
        }

        /// <summary>
        /// Execute current process with an option to wait until it finished
        /// </summary>
        /// <param name="waitTimeout">
        /// Timeout in milliseconds to wait for child process. 
        /// Negative values represent infinite interval (default).
        /// </param>
        /// <param name="asyncReadOutput">Read a whole process output at once at its exit or by chunk when it's generated </param>
        public void Execute(int waitTimeout = Timeout.Infinite, bool asyncReadOutput = false)
        {
            if (asyncReadOutput)
            {
                ExecuteEx(waitTimeout);
                return;
            }

            _process = new Process();
            _process.StartInfo = _processStartInfo;
            // This path subscribes to no data events; output is read from the streams directly
            // below.
            _process.StartInfo.CreateNoWindow = false;
            _process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            _process.StartInfo.UseShellExecute = false;
            _process.StartInfo.RedirectStandardOutput = true;
            _process.StartInfo.RedirectStandardInput = false;
            _process.StartInfo.RedirectStandardError = true;

            if (!_process.Start())
            {
                throw new InvalidOperationException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.ProcessDidNotStartedWithArguments, _processStartInfo.FileName, _processStartInfo.Arguments));
            }

            _logger.Trace("Process '{0}' has been started", _processStartInfo.FileName);

            // Read all available output
            var readStandardOutput = System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                while (!_process.StandardOutput.EndOfStream)
                {
                    // Standard output is delivered while the child runs.
                    var data = _process.StandardOutput.ReadLine();

                    DataReceivedEventHandler(data);
                }
            });
            var readStandardError = System.Threading.Tasks.Task.Factory.StartNew(() => _process.StandardError.ReadToEnd());

            // Let's wait till process is finished
            var hasExited = _process.WaitForExit(waitTimeout);

            if (!hasExited)
            {
                Kill();
            }

            readStandardOutput.Wait();

            if (hasExited)
            {
                // Error output is read only for a non-zero exit code; on success or timeout it is
                // never passed to the status writer.
                if (ExitCode != 0)
                {
                    // Read all available error output, collected while the child ran
                    var errorOutput = new StringReader(readStandardError.Result);
                    while (errorOutput.Peek() != -1)
                    {
                        var data = errorOutput.ReadLine();

                        ErrorDataReceivedEventHandler(data);
                    }
                }
            }

            CheckProcessExitCode();
        }

        /// <summary>
        /// Execute current process with an option to wait until it finished
        /// </summary>
        /// <param name="waitTimeout">
        /// Timeout in milliseconds to wait for child process. 
        /// Negative values represent infinite interval (default).
        /// </param>
        public void ExecuteEx(int waitTimeout = Timeout.Infinite)
        {
            _process = new Process();
            _process.StartInfo = _processStartInfo;
            _process.StartInfo.CreateNoWindow = false;
            _process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            _process.StartInfo.UseShellExecute = false;
            _process.StartInfo.RedirectStandardOutput = true;
            _process.StartInfo.RedirectStandardInput = false;
            _process.StartInfo.RedirectStandardError = true;

            // Cancellation is checked only between lines, so it cannot interrupt a ReadLine that
            // is already waiting.
            var readStandardOutputCanceller = new CancellationTokenSource();

            var readStandardOutput = new Action(() =>
            {
                try
                {
                    _logger.Trace("Reading output stream of process '{0} {1}' started", _processStartInfo.FileName, _processStartInfo.Arguments);

                    while (!_process.StandardOutput.EndOfStream)
                    {
                        if (readStandardOutputCanceller.IsCancellationRequested)
                        {
                            break;
                        }

                        var data = _process.StandardOutput.ReadLine();

                        DataReceivedEventHandler(data);
                    }

                    _logger.Trace("Reading output stream of process '{0} {1}' ended", _processStartInfo.FileName, _processStartInfo.Arguments);
                }
                catch (OperationCanceledException ex)
                {
                    _logger.DebugException(ex, "Reading output stream of process '{0} {1}' was canceled.", _processStartInfo.FileName, _processStartInfo.Arguments);
                }
                catch (ThreadAbortException ex)
                {
                    _logger.DebugException(ex, "Reading output stream of process '{0} {1}' was aborted.", _processStartInfo.FileName, _processStartInfo.Arguments);
                }
                catch (Exception ex)
                {
                    _logger.DebugException(ex, "Failed to read output stream of process '{0} {1}'.", _processStartInfo.FileName, _processStartInfo.Arguments);
                }
            });

            // The reader starts only after the process, because StandardOutput exists only once the
            // process has started; a process that fails to start throws its own error.
            if (!_process.Start())
            {
                throw new InvalidOperationException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.ProcessDidNotStartedWithArguments, _processStartInfo.FileName, _processStartInfo.Arguments));
            }

            _logger.Trace("Process '{0} {1}' has been started", _processStartInfo.FileName, _processStartInfo.Arguments);

            using (var task = new System.Threading.Tasks.Task(readStandardOutput, readStandardOutputCanceller.Token))
            {
                task.Start();

                // Error output is collected while the child runs and reported only for a
                // non-zero exit code.
                var readStandardError = System.Threading.Tasks.Task.Factory.StartNew(() => _process.StandardError.ReadToEnd());

                // Let's wait till process is finished
                if (_process.WaitForExit(waitTimeout))
                {
                    // Waiting for the reader ensures every stdout line is delivered before stderr
                    // is read and the exit code checked.
                    task.Wait();
                    if (ExitCode != 0)
                    {
                        var errorOutput = new StringReader(readStandardError.Result);
                        while (errorOutput.Peek() != -1)
                        {
                            var data = errorOutput.ReadLine();

                            ErrorDataReceivedEventHandler(data);
                        }
                    }
                }
                else
                {
                    // The reader is stopped and the child killed, which ends the reader's current
                    // ReadLine; this Wait lasts until it returns.
                    readStandardOutputCanceller.Cancel();
                    Kill();
                    task.Wait();
                }
            }

            // Runs after the reader task has been disposed; a non-zero exit code throws.
            CheckProcessExitCode();
        }

        /// <summary>
        /// Kill child process
        /// </summary>
        public void Kill()
        {
            _process.Kill();
            _logger.Debug("The process '{0}' with PID {1} has been killed.", _process.StartInfo.FileName, _process.Id);
        }

        /// <summary>
        /// Dispose process runner data
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// process handler for receiving incoming output data.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">data event arguments</param>
        protected virtual void DataReceivedEventHandler(object sender, DataReceivedEventArgs e)
        {
            DataReceivedEventHandler(e.Data);
        }

        /// <summary>
        /// Processes incoming output data
        /// </summary>
        /// <param name="data">raw output data</param>
        protected virtual void DataReceivedEventHandler(string data)
        {
            // A null line marks end of stream in the async data events and is not reported.
            if (_statusWriter != null && data != null)
            {
                // Lines are prefixed with the bare file name, not the full path.
                var status = SafeFormatter.Format(
                        UtilitiesLocalization.Culture, 
                        UtilitiesLocalization.ChildProcessStatusProcessStdOut,
                        Path.GetFileName(_processStartInfo.FileName),
                        data);
                _statusWriter.WriteChildProcessStatus(status);
            }
        }

        /// <summary>
        /// process handler for received error data.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">error event arguments</param>
        protected virtual void ErrorDataReceivedEventHandler(object sender, DataReceivedEventArgs e)
        {
            ErrorDataReceivedEventHandler(e.Data);
        }

        /// <summary>
        /// Processes incoming output error data
        /// </summary>
        /// <param name="data">raw output error</param>
        protected virtual void ErrorDataReceivedEventHandler(string data)
        {
            if (_statusWriter != null && data != null)
            {
                var status = SafeFormatter.Format(
                    UtilitiesLocalization.Culture,
                    UtilitiesLocalization.ChildProcessStatusProcessStdErr,
                    Path.GetFileName(_processStartInfo.FileName),
                    data);

                _statusWriter.WriteChildProcessStatus(status);
            }
        }

        /// <summary>
        /// Dispose process runner data
        /// </summary>
        /// <param name="disposing">disposing flag</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_process != null)
                    {
                        // Only Start sets EnableRaisingEvents, so handlers are attached only in
                        // that case.
                        if (_process.EnableRaisingEvents)
                        {
                            _process.OutputDataReceived -= DataReceivedEventHandler;
                            _process.ErrorDataReceived -= ErrorDataReceivedEventHandler;
                            _process.Exited -= Exited;
                        }

                        _process.Dispose();
                    }

                    if (_statusWriter != null)
                    {
                        // Flushed even if no process was ever started, so buffered status lines
                        // are not lost.
                        _statusWriter.Flush();
                    }
                }

                _disposed = true;
                // Nulled so ProcessId, ExitCode and HasExited cannot reach a disposed Process.
                _process = null;
            }
        }

        private void CheckProcessExitCode()
        {
            if (ExitCode != 0)
            {
                // Reports the path made absolute against the current directory.
                throw new InvalidOperationException(SafeFormatter.Format(UtilitiesLocalization.Culture, UtilitiesLocalization.ProcessFinishedWithExitCode, Path.GetFullPath(_processStartInfo.FileName), ExitCode, _processStartInfo.Arguments));
            }
        }
    }
}
