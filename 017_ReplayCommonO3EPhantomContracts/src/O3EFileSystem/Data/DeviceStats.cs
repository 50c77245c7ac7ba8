namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Statistics of a device, as the engine reports them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class DeviceStats
    {
    }
}
