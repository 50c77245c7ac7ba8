namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Four-part version number, as the engine reports it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class ProductVersion
    {
        public uint MajorVersion { get; set; }

        public uint MinorVersion { get; set; }

        public uint MaintenanceVersion { get; set; }

        public uint PatchVersion { get; set; }
    }
}
