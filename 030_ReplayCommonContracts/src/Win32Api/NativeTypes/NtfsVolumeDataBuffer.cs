namespace Replay.Common.Contracts.Win32Api.NativeTypes
{
    /// <summary>
    /// The serial number and cluster counts of an NTFS volume.
    /// </summary>
    public struct NtfsVolumeDataBuffer
    {
        public long VolumeSerialNumber;

        public long TotalClusters;

        public long FreeClusters;

        public uint BytesPerCluster;
    }
}
