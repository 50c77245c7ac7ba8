namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// A byte offset from the start of a volume.
    /// </summary>
    public struct VolumeLogicalOffset
    {
        public ulong LogicalOffset { get; set; }
    }
}
