/*
 * Adapts a LinuxPartition to the IDiskArea contract: size, offset, identity, notes and drive
 * letter are read live from the wrapped partition on each access. Only WidthFactor is held here;
 * it starts at zero and callers set it. GetAreaMetadata copies the current values into a
 * PartitionArea. SizeInfo is always empty and IsBootable always false.
 */
namespace Replay.Common.Implementation.Storage.DiskArea
{
    public class LinuxPartitionDiskArea : Replay.Common.Contracts.Storage.IDiskArea
    {
        /// <summary>
        /// The wrapped partition; every partition-backed property reads from it on each access, so
        /// its changes show through.
        /// </summary>
        private Replay.Common.Implementation.Win32Api.LinuxPartition _partition;
        private double _widthFactor;

        public LinuxPartitionDiskArea(Replay.Common.Implementation.Win32Api.LinuxPartition partition)
        {
            this._partition = partition;
            this._widthFactor = 0;
        }

        public ulong Size
        {
            get { return _partition.NumberOfBytes; }
        }

        public ulong Offset
        {
            get { return _partition.StartByte; }
        }

        public string IdentityInfo
        {
            get { return _partition.GuidName; }
        }

        public string Notes
        {
            get { return _partition.DeviceFullPath; }
        }
        
        public string SizeInfo
        {
            get { return string.Empty; }
        }

        public double WidthFactor
        {
            get
            {
                return _widthFactor;
            }
            set
            {
                _widthFactor = value;
            }
        }

        public bool IsBootable
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the partition's DevicePath as the drive letter; Notes returns DeviceFullPath
        /// instead.
        /// </summary>
        public string DriveLetter
        {
            get { return _partition.DevicePath; }
        }

        /// <summary>
        /// Takes a snapshot of the current property values, so a WidthFactor set after this call is
        /// not reflected in the returned PartitionArea.
        /// </summary>
        public Replay.Common.Contracts.Metadata.Storage.Area.Area GetAreaMetadata()
        {
            return new Replay.Common.Contracts.Metadata.Storage.Area.PartitionArea
            {
                Size = this.Size,
                Offset = this.Offset,
                IdentityInfo = this.IdentityInfo,
                Notes = this.Notes,
                SizeInfo = this.SizeInfo,
                WidthFactor = this.WidthFactor,
                IsBootable =IsBootable,
                DriveLetter = this.DriveLetter
            };
        }
    }
}
