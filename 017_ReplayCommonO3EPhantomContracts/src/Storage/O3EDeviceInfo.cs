namespace Replay.Common.O3E.Phantom.Contracts.Storage
{
    /// <summary>
    /// Capacity and usage of a device.
    /// </summary>
    public class O3EDeviceInfo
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
