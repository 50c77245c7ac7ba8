namespace Replay.Common.Contracts.Win32Api
{
    /// <summary>
    /// A run of clusters that a file occupies on its volume.
    /// </summary>
    public struct ClusterExtent
    {
        public ulong ClusterOffset { get; set; }

        public ulong ClusterLength { get; set; }
    }
}
