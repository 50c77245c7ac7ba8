using System;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Implementation.Storage
{
    /// <summary>
    /// A volume opened through the platform API: its cluster layout, allocation bitmap and bad
    /// clusters are read once, and its data through a native reader that the volume owns.
    /// </summary>
    public class NativeVolume : IVolume
    {
        private readonly IBitmap _allocatedClusters;
        private INativeIOReader _reader;
        private bool _closedForReading;

        public NativeVolume(IWin32 win32, string guidName)
        {
            using (IFileHandle handle = win32.OpenVolumeReadOnly(new VolumeName(guidName)))
            {
                var volumeData = win32.GetNtfsVolumeData(handle);
                BytesPerCluster = volumeData.BytesPerCluster;
                TotalClusters = (ulong)volumeData.TotalClusters;
                PartitionSize = win32.GetPartitionSize(handle);
                _allocatedClusters = win32.GetVolumeBitmap(handle);
            }

            _reader = win32.OpenFileForRead(guidName, true);
            BadClusters = new SparseBitmap(TotalClusters);
            foreach (var extent in _reader.GetBadClusters())
            {
                BadClusters.SetRange(extent.ClusterOffset, extent.ClusterLength, true);
            }
        }

        public ulong BytesPerCluster { get; private set; }

        public ulong TotalClusters { get; private set; }

        public ulong PartitionSize { get; private set; }

        public IBitmap BadClusters { get; private set; }

        public INativeIOReader Reader
        {
            get
            {
                if (_closedForReading) throw new InvalidOperationException("This volume instance was closed for IO operations. New instance should be created");
                return _reader;
            }
            set
            {
                _reader = value;
                _closedForReading = false;
            }
        }

        /// <summary>
        /// The offset and length are in bytes; every cluster that they touch is checked.
        /// </summary>
        public bool ContainsBadClusters(ulong offset, ulong length)
        {
            if (length == 0)
            {
                return false;
            }

            for (ulong cluster = offset / BytesPerCluster; cluster <= (offset + length - 1) / BytesPerCluster && cluster < TotalClusters; cluster++)
            {
                if (BadClusters[cluster])
                {
                    return true;
                }
            }

            return false;
        }

        public IBitmap GetAllocatedClusters()
        {
            return _allocatedClusters;
        }

        public Task<NativeIOOp> StartRead(IBuffer<byte> buffer, uint offsetInBuffer, ulong readOffset, ulong length, object state)
        {
            return Reader.StartRead(buffer, offsetInBuffer, readOffset, length, state);
        }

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

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
        }
    }
}
