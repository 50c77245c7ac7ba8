/*
 * Holds the blksnap state of one volume: its volume, physical and snapshot device paths and its
 * dirty, storage-mapped and incremental flags. Instances are built from explicit values or from
 * one status row split into strings. Only SnapshotDevice, IsDirty and IsIncrementalSnap can change
 * after construction. UniqueId hashes the three paths into a Guid the first time it is read and
 * keeps that value.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Replay.Common.Implementation.Drivers
{
    public class BlockSnapDevice
    {
        /// <summary>
        /// Positions of the fields in a status row; index 7 is read only at API version 6 or later.
        /// </summary>
        private enum BlockSnapStatusIndex
        {
            VolumeDevicePath = 0,
            PhysicalDevicePath = 1,
            SnapshotDevicePath = 2,
            IsDirtyFlag = 3,
            IsChangelogStorageMapped = 4,
            IsDataStorageMapped = 5,
            IsMetadataStorageMapped = 6,
            IsIncrementalSnap = 7
        }

        private Guid _uniqueId = Guid.Empty;

        /// <summary>
        /// SnapshotDevice stays null here, so IsSnapshotInProgress is false until SetSnapshotDevice
        /// is called.
        /// </summary>
        public BlockSnapDevice(string volumeDevice, string physicalDevice, bool dirty = false, bool changeLog = false, bool dataStore = false, bool metadataStore = false, bool incrementalSnap = false)
        {
            VolumeDevice = volumeDevice;
            PhysicalDevice = physicalDevice;
            IsDirty = dirty;
            IsChangelogStorageMapped = changeLog;
            IsDataStorageMapped = dataStore;
            IsMetadataStorageMapped = metadataStore;
            IsIncrementalSnap = incrementalSnap;
        }

        /// <summary>
        /// deviceInfo needs at least 7 entries, or 8 when apiVersion is at least BsctlApiVersion6;
        /// a shorter array throws IndexOutOfRangeException.
        /// </summary>
        public BlockSnapDevice(string[] deviceInfo, int apiVersion)
        {
            VolumeDevice = deviceInfo[(int)BlockSnapStatusIndex.VolumeDevicePath];
            // A "-" field becomes an empty string, so a snapshot field of "-" makes
            // IsSnapshotInProgress false.
            PhysicalDevice = deviceInfo[(int)BlockSnapStatusIndex.PhysicalDevicePath] == "-" ? string.Empty : deviceInfo[(int)BlockSnapStatusIndex.PhysicalDevicePath];
            SnapshotDevice = deviceInfo[(int)BlockSnapStatusIndex.SnapshotDevicePath] == "-" ? string.Empty : deviceInfo[(int)BlockSnapStatusIndex.SnapshotDevicePath];
            // Comparison is case-insensitive: "YES" and "Yes" give true, and any other text gives
            // false.
            IsDirty = deviceInfo[(int)BlockSnapStatusIndex.IsDirtyFlag].ToLower()=="yes";
            IsChangelogStorageMapped = deviceInfo[(int)BlockSnapStatusIndex.IsChangelogStorageMapped].ToLower() == "yes";
            IsDataStorageMapped = deviceInfo[(int)BlockSnapStatusIndex.IsDataStorageMapped].ToLower() == "yes";
            IsMetadataStorageMapped = deviceInfo[(int)BlockSnapStatusIndex.IsMetadataStorageMapped].ToLower() == "yes";
            // Older API versions give false without reading index 7.
            IsIncrementalSnap = (apiVersion >= DriverConstants.BsctlApiVersion6) ? deviceInfo[(int)BlockSnapStatusIndex.IsIncrementalSnap].ToLower() == "yes" : false;
        }

        public string SnapshotDevice { get; private set; }
        public bool IsSnapshotInProgress { get { return !string.IsNullOrEmpty(SnapshotDevice); } }

        public bool IsDirty { get; private set; }
        public string VolumeDevice { get; private set; }

        public string PhysicalDevice { get; private set; }

        public bool IsChangelogStorageMapped { get; private set; }

        public bool IsDataStorageMapped { get; private set; }

        public bool IsMetadataStorageMapped { get; private set; }

        public bool IsIncrementalSnap { get; private set; }

        public Guid UniqueId
        {
            get
            {
                // Guid.Empty marks "not yet computed", so the hash runs on first access only.
                if (_uniqueId == Guid.Empty)
                {
                    // Compute Unique Id that can separate BlockSnapDevice class instances from each other and also persist.
                    var inputString = $"{VolumeDevice}-{PhysicalDevice}-{SnapshotDevice}";
                    // Null paths interpolate as empty, e.g. volume "/dev/sda1" with no other paths
                    // hashes "/dev/sda1--".
                    var inputBytes  = System.Text.Encoding.UTF8.GetBytes(inputString);
                    using (var sha1 = SHA1.Create())
                    {
                        var hashBytes = sha1.ComputeHash(inputBytes);
                        // SHA-1 yields 20 bytes and the Guid constructor needs exactly 16, so the
                        // digest is cut to its first 16 bytes.
                        Array.Resize(ref hashBytes, 16);
                        // The cached value keeps the SnapshotDevice seen at first access, and
                        // later SetSnapshotDevice calls do not change it.
                        _uniqueId = new Guid(hashBytes);
                    }
                }
                return _uniqueId;
            }
        }
        public void SetSnapshotDevice(string snapshot)
        {
            SnapshotDevice = snapshot;
        }

        public void SetDirty(bool dirty)
        {
            IsDirty = dirty;
        }

        public void SetIncrementalSnap(bool incremental)
        {
            IsIncrementalSnap = incremental;
        }

        public override string ToString()
        {
            return $"[BlockSnapDevice: VolumeDevice='{VolumeDevice}', PhysicalDevice='{PhysicalDevice}', SnapshotDevice='{SnapshotDevice}', IsDirty='{IsDirty}', IsChangelogStorageMapped='{IsChangelogStorageMapped}', IsDataStorageMapped='{IsDataStorageMapped}', IsMetadataStorageMapped='{IsMetadataStorageMapped}']";
        }
    }
}
