using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage.Area;
using Replay.Common.Contracts.Resources;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.Metadata.Storage
{
    /// <summary>
    /// KnownType lets a RollbackTargetDisk travel where a Disk is declared.
    /// </summary>
    [KnownType(typeof(RollbackTargetDisk))]
    [DataContract(Name = "disk", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class Disk
    {
        /// <summary>
        /// Collections are created here so they are never null for code that adds to them.
        /// </summary>
        public Disk()
        {
            this.VolumeNames = new VolumeNameCollection();
            this.Areas = new AreaCollection();
        }

        /// <summary>
        /// Volume names and areas are copied into new collections, but the items themselves are
        /// shared with the source disk.
        /// </summary>
        public Disk(Disk disk)
            : this()
        {
            this.DiskNumber = disk.DiskNumber;
            this.Name = disk.Name;
            this.Id = disk.Id;
            this.Capacity = disk.Capacity;
            this.BytesPerSector = disk.BytesPerSector;
            this.IsDynamic = disk.IsDynamic;
            this.PartitionStyle = disk.PartitionStyle;
            this.SectorsPerTrack = disk.SectorsPerTrack;
            this.TracksPerCylinder = disk.TracksPerCylinder;
            this.IsReadOnly = disk.IsReadOnly;
            this.BusType = disk.BusType;
            this.IsOnline = disk.IsOnline;
            this.Format = disk.Format;
            this.StorageFormat = disk.StorageFormat;

            foreach (var volumeName in disk.VolumeNames)
            {
                this.VolumeNames.Add(volumeName);
            }

            foreach (var area in disk.Areas)
            {
                this.Areas.Add(area);
            }
        }

        /// <summary>
        /// Disk number on host system. -1 - media disk
        /// </summary>
        [DataMember(Name = "number", Order = 1)]
        public uint DiskNumber { get; set; }

        /// <summary>
        /// Disk name
        /// </summary>
        [DataMember(Name = "name", Order = 2)]
        public string Name { get; set; }

        /// <summary>
        /// Disk guid (if Guid Partition Table used)
        /// </summary>
        [DataMember(Name = "id", Order = 3)]
        public Guid Id { get; set; }

        /// <summary>
        /// Disk capacity
        /// </summary>
        [DataMember(Name = "capacity", Order = 4)]
        public ulong Capacity { get; set; }

        /// <summary>
        /// Sector size in bytes
        /// </summary>
        [DataMember(Name = "bytesPerSector", Order = 5)]
        public uint BytesPerSector { get; set; }

        /// <summary>
        /// True if disk is dynamic. False if disk is basic
        /// </summary>
        [DataMember(Name = "isDynamic", Order = 6)]
        public bool IsDynamic { get; set; }

        /// <summary>
        /// Partition style
        /// </summary>
        [DataMember(Name = "partitionStyle", Order = 7)]
        public PartitionStyle PartitionStyle { get; set; }

        /// <summary>
        /// Volume names on disk
        /// </summary>
        [DataMember(Name = "volumeNames", Order = 8)]
        public VolumeNameCollection VolumeNames { get; private set; }

        /// <summary>
        /// Areas on disk
        /// </summary>
        [DataMember(Name = "areas", Order = 9)]
        public AreaCollection Areas { get; set; }

        /// <summary>
        /// Disk geometry metadata. How many sectors is on the track
        /// </summary>
        [DataMember(Name = "sectorsPerTrack", Order = 10)]
        public uint SectorsPerTrack { get; set; }

        /// <summary>
        /// Disk geometry metadata. How many tracks is on the cylinder
        /// </summary>
        [DataMember(Name = "tracksPerCylinder", Order = 11)]
        public uint TracksPerCylinder { get; set; }

        /// <summary>
        /// True if disk is read only
        /// </summary>
        [DataMember(Name = "isReadOnly", Order = 12)]
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Storage Bus type
        /// </summary>
        [DataMember(Name = "busType", Order = 13)]
        public StorageBusType BusType { get; set; }

        /// <summary>
        /// True if disk in online
        /// </summary>
        [DataMember(Name = "isOnline", Order = 14)]
        public bool IsOnline { get; set; }

        /// <summary>
        /// Disk format
        /// </summary>
        [DataMember(Name = "format", Order = 15)]
        public VirtualHardDiskFormat Format { get; set; }

        /// <summary>
        /// Actual virtual storage format
        /// </summary>
        [DataMember(Name = "storageFormat", Order = 16)]
        public VirtualHardDiskStorageFormat StorageFormat { get; set; }

        /// <summary>
        /// Mixes in the VolumeNames collection's own hash, so two disks with equal contents but
        /// different collection instances usually hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            // DiskNumber is a uint, so the summary's "-1" for a media disk appears as
            // uint.MaxValue.
            var hash = this.DiskNumber.GetHashCode() ^ this.VolumeNames.GetHashCode();

            if (!string.IsNullOrEmpty(Name))
            {
                hash ^= this.Name.GetHashCode();
            }

            return hash;
        }
    }
}
