namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Capacity and usage of a device, as the engine reports them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class DeviceAttributes
    {
        public ulong PhysicalCapacity { get; set; }

        public ulong PhysicalUsed { get; set; }

        public ulong LogicalUsed { get; set; }

        public ulong NumberOfFiles { get; set; }

        public ulong NumberOfDirectories { get; set; }

        public ulong FragmentSize { get; set; }

        public ulong BlockSize { get; set; }
    }
}
