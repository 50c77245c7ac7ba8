namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// State of a repository server.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class ServerStatus
    {
        public ServerState ServerState { get; set; }

        public string Status { get; set; }
    }
}
