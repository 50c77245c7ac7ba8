namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// A byte offset on the disk with the given number.
    /// </summary>
    public struct VolumePhysicalOffset
    {
        public uint DiskNumber { get; set; }

        public ulong Offset { get; set; }
    }
}
