/*
 * Presents a Linux partition as an IVolume. Cluster size, cluster count and the allocation map
 * come from the partition's mount point, and the capacity values come from the partition itself.
 * Reads go through an injected native reader. CloseForReading releases that reader and blocks
 * reads until a new one is assigned through the Reader setter. Bad-cluster queries always report
 * none.
 */
using System;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Common.Implementation.Storage
{
    public class VolumeLinux : IVolume
    {
        private INativeIOReader _reader;

        private LinuxPartition _partition;

        private Guid _uuid;

        /// <summary>
        /// Set by CloseForReading and cleared by the Reader setter. StartRead and the Reader getter
        /// check it.
        /// </summary>
        private bool _closedForReading;

        public VolumeLinux(LinuxPartition partition, INativeIOReader reader, Guid uuid)
        {
            _partition = partition;
            _reader = reader;
            _uuid = uuid;
            _closedForReading = false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The finally block clears the field even if the reader's Dispose throws, so a second call
        /// does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_reader != null)
            {
                try
                {
                    _reader.Dispose();
                }
                finally
                {
                    _reader = null;
                }

            }
        }

        public Guid Uuid => _uuid;

        public IBitmap GetAllocatedClusters()
        {
            return _partition.MountPoint.GetAllocatedClusters();
        }

        public Task<NativeIOOp> StartRead(IBuffer<byte> buffer, uint offsetInBuffer, ulong readOffset,
            ulong length, object state)
        {
            if (_closedForReading) throw new InvalidOperationException("This volume instance was closed for IO operations. New instance should be created");
            return _reader.StartRead(buffer, offsetInBuffer, readOffset, length, state);
        }

        /// <summary>
        /// Safe to repeat: the reader is released only once, and the flag stays set.
        /// </summary>
        public void CloseForReading()
        {
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
            _closedForReading = true;
        }

        public bool IsClosedForReading()
        {
            return _closedForReading;
        }

        public ulong BytesPerCluster => _partition.MountPoint.AllocationUnitSize;

        /// <summary>
        /// Returns a new empty bitmap on every access.
        /// </summary>
        public IBitmap BadClusters => new SparseBitmap(0);

        public bool ContainsBadClusters(ulong offset, ulong length)
        {
            return false;
        }

        public ulong TotalClusters => _partition.MountPoint.GetTotalAllocationUnits();

        public INativeIOReader Reader
        {
            get
            {
                if (_closedForReading) throw new InvalidOperationException("This volume instance was closed for IO operations. New instance should be created");
                return _reader;
            }
            // Assigning a reader reopens this instance, so StartRead and the getter work again.
            set
            {
                _reader = value;
                _closedForReading = false;
            }

        }

        public ulong RawCapacity => _partition.Geometry.Capacity;

        public ulong PartitionSize => _partition.NumberOfBytes;

        public bool IsSwap => _partition.IsSwap;
    }
}
