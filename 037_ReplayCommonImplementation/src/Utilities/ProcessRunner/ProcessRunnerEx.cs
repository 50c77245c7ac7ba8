namespace Replay.Common.Implementation.Utilities.ProcessRunner
{
    using System.Diagnostics;

    using Replay.Common.Contracts.Utilities.StatusWriter;

    /// <summary>
    /// An instance of this class creates, executes and manages external process
    /// </summary>
    public class ProcessRunnerEx : ProcessRunner
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessRunnerEx"/> class
        /// </summary>
        /// <param name="processStartInfo">the start info containing parameters an external process should run with</param>
        /// <param name="statusWriter">the process status writer</param>
        public ProcessRunnerEx(ProcessStartInfo processStartInfo, IStatusWriter statusWriter)
            : base(processStartInfo, statusWriter)
        {
        }

        /// <summary>
        /// process handler for receiving incoming output data.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">data event arguments</param>
        protected override void DataReceivedEventHandler(object sender, DataReceivedEventArgs e)
        {
            // Routes to the string overload below rather than the base formatting version.
            this.DataReceivedEventHandler(e.Data);
        }

        /// <summary>
        /// Processes incoming output data
        /// </summary>
        /// <param name="data">raw output data</param>
        protected override void DataReceivedEventHandler(string data)
        {
            if (this.StatusWriter != null && data != null)
            {
                // The raw line is written unformatted, with no file-name prefix, through
                // WriteStatus instead of WriteChildProcessStatus.
                this.StatusWriter.WriteStatus(data);
            }
        }

        /// <summary>
        /// process handler for received error data.
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">error event arguments</param>
        protected override void ErrorDataReceivedEventHandler(object sender, DataReceivedEventArgs e)
        {
            this.ErrorDataReceivedEventHandler(e.Data);
        }

        /// <summary>
        /// Processes incoming output error data
        /// </summary>
        /// <param name="data">raw output error</param>
        protected override void ErrorDataReceivedEventHandler(string data)
        {
            if (this.StatusWriter != null && data != null)
            {
                // Error lines go to the separate WriteErrorStatus channel rather than being merged
                // with normal output.
                this.StatusWriter.WriteErrorStatus(data);
            }
        }
    }
}
