namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Statistics of the server a session is connected to, as the engine reports them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class ServerStats
    {
    }
}
