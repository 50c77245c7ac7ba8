namespace Replay.Common.Contracts.Utilities.ProcessRunner
{
    using System.Diagnostics;

    using Replay.Common.Contracts.Utilities.StatusWriter;

    /// <summary>
    /// Builds process runners.
    /// </summary>
    public interface IProcessRunnerFactory
    {
        /// <summary>
        /// Creates an <see cref="IProcessRunner"/> object.
        /// </summary>
        /// <param name="processStartInfo">Start information describing how the process should be started.</param>
        /// <param name="statusWriter">Object to write status messages with.</param>
        /// <param name="runAsActiveUser">
        /// Setting this flag will try to initialize the child process in the context of the current user.
        /// It will discover the active session id and use it to impersonate the current logged on user.
        /// This will plumb the child process with Win32 UI.
        /// </param>
        /// <returns>The newly created object.</returns>
        IProcessRunner Create(
            ProcessStartInfo processStartInfo,
            IStatusWriter statusWriter,
            bool runAsActiveUser = false);
    }
}
