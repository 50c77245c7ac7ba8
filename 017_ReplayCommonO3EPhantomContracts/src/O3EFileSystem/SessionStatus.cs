namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using System.Runtime.InteropServices;

    using Data;

    /// <summary>
    /// State of a session and of the server behind it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class SessionStatus
    {
        public O3ESessionState O3ESessionState { get; set; }

        public ServerStatus ServerStatus { get; set; }
    }
}
