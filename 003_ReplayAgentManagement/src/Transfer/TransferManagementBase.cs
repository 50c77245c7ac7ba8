using System;
using System.IO;
using System.Net;
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Management.Authentication;
using Replay.ServiceHost.Implementation.Hosting;

namespace Replay.Agent.Management.Transfer
{
    /// <summary>
    /// The snapshot calls that every transfer management service shares: each one finds the
    /// current session of the transfer service by its snapshot set id and works on one of its
    /// volumes.
    /// </summary>
    public abstract class TransferManagementBase : NtlmOrCertificateAuthenticatedService
    {
        private readonly ITransferService _transferService;
        private readonly IDriversService _driversService;
        private readonly IIncompatibleProductsService _incompatibleProductsService;
        private readonly IStorageService _storageService;

        protected TransferManagementBase(
            IClientCertificateAuthenticator clientCertificateAuthenticator,
            ITransferService transferService,
            IDriversService driversService,
            IIncompatibleProductsService incompatibleProductsService,
            IStorageService storageService)
            : base(clientCertificateAuthenticator)
        {
            _transferService = transferService;
            _driversService = driversService;
            _incompatibleProductsService = incompatibleProductsService;
            _storageService = storageService;
        }

        public TakeSnapshotResponse TakeSnapshot(TakeSnapshotRequest request)
        {
            var context = ServiceHostContext.Current;
            IPAddress coreIPAddress = context != null && context.Request.RemoteEndPoint != null
                ? context.Request.RemoteEndPoint.Address
                : IPAddress.Loopback;

            ITransferSessionBase session = _transferService.TakeSnapshot(Environment.MachineName, coreIPAddress, request);
            var response = new TakeSnapshotResponse
            {
                SnapshotSetId = session.SnapshotSetId,
                VolumeSnapshots = new VolumeSnapshotInfoDictionary(),
                ExcludedWritersStatuses = session.ExcludedWritersStatuses
            };
            FillResponseWithVolumeSnapshotInfo(session, response);
            return response;
        }

        public void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request)
        {
            _transferService.Delete(Guid.Parse(snapshotSetId), request.Success);
        }

        public void KeepSessionAlive()
        {
            _transferService.KeepSessionAlive();
        }

        public VolumePhysicalDisksCollection GetVolumePhysicalDisks(string snapshotSetId, string volumeName)
        {
            return GetTransferSession(snapshotSetId).GetVolumePhysicalDisks(VolumeName.UrlDecode(volumeName));
        }

        public void StreamVolumePhysicalDisks(string snapshotSetId, string volumeName, Stream responseStream)
        {
            GetTransferSession(snapshotSetId).StreamVolumePhysicalDisks(VolumeName.UrlDecode(volumeName), responseStream);
        }

        public ShadowCopyFilesCollection GetShadowCopyFile(string snapshotSetId, string volumeName)
        {
            return GetTransferSession(snapshotSetId).GetShadowCopyFiles(VolumeName.UrlDecode(volumeName));
        }

        public DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName)
        {
            return GetTransferSession(snapshotSetId).GetDriverMetadata(VolumeName.UrlDecode(volumeName));
        }

        public void GetVolumeChangedBlocks(string snapshotSetId, string volumeName, Stream responseStream)
        {
            GetTransferSession(snapshotSetId).GetVolumeChangedBlocks(VolumeName.UrlDecode(volumeName)).Save(responseStream);
        }

        public void GetVolumeAllocatedBlocks(string snapshotSetId, string volumeName, Stream responseStream)
        {
            GetTransferSession(snapshotSetId).GetVolumeAllocatedBlocks(VolumeName.UrlDecode(volumeName)).Save(responseStream);
        }

        public void TransferRecordsHash(string snapshotSetId, string volumeName, Stream recordsOffsets, Stream recordsChecksums)
        {
            GetTransferSession(snapshotSetId).TransferRecordsHash(VolumeName.UrlDecode(volumeName), recordsOffsets, recordsChecksums);
        }

        public void SetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata)
        {
            GetTransferSession(snapshotSetId).SetDriverMetadata(VolumeName.UrlDecode(volumeName), driverMetadata);
        }

        public void SetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement)
        {
            var session = GetTransferSession(snapshotSetId);
            if (enablement.Enabled)
            {
                session.EnableVolume(VolumeName.UrlDecode(volumeName));
            }
            else
            {
                session.DisableVolume(VolumeName.UrlDecode(volumeName));
            }
        }

        public void SetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement)
        {
            using (var storageMetadata = _storageService.GetMetadata(false, false, false, false))
            using (var driverVolume = _driversService.OpenVolume(VolumeName.UrlDecode(volumeName), storageMetadata))
            {
                if (enablement.Enabled)
                {
                    driverVolume.Enable();
                }
                else
                {
                    driverVolume.Disable();
                }
            }
        }

        public void DeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName)
        {
            GetTransferSession(snapshotSetId).DeleteChangeLogsAndMarkClean(VolumeName.UrlDecode(volumeName));
        }

        public IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts)
        {
            return _incompatibleProductsService.FindIncompatibleProducts(knownIncompatibleProducts);
        }

        protected ITransferSessionBase GetTransferSession(string snapshotSetId)
        {
            return _transferService.FindTransferSession(Guid.Parse(snapshotSetId));
        }

        /// <summary>
        /// Gives each volume of the session the addresses from which its block hashes and data are
        /// read.
        /// </summary>
        protected virtual void FillResponseWithVolumeSnapshotInfo(ITransferSessionBase transferSession, TakeSnapshotResponse response)
        {
            var session = transferSession as ITransferSession;
            foreach (var volumeName in transferSession.IncludedVolumeNames)
            {
                response.VolumeSnapshots.Add(volumeName, new VolumeSnapshotInfo
                {
                    BlockHashesUri = session != null ? session.GetBlockHashesUriForVolume(volumeName) : null,
                    BlockDataUri = session != null ? session.GetBlockDataUriForVolume(volumeName) : null
                });
            }
        }
    }
}
