/*
 * Holds the state of a snapshot-based transfer to the core, in which a single data server answers
 * block hash and block data requests for every volume in the session. StartTransferSession
 * prepares and takes the snapshot, corrects the volume list from the shadow volume information,
 * creates the data server, then builds the session around them. If one of those later steps
 * throws, it releases the data server, shadow copy and volume handles created so far, and every
 * failure is logged and rethrown as TransferFailedException. Delete and Dispose both dispose the
 * data server and null the field, so whichever runs first releases it and the other skips it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.ShadowCopy;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using System.Net;
using Replay.Common.Contracts.Transfer;
using Replay.Logging;

namespace Replay.Agent.Implementation.Transfer
{
    /// <summary>
    /// This class is part of the transfer server implementation.
    /// New sessions are created only if the server receives a take snapshot request
    /// The session is deleted when the transfer related last job is finished
    /// </summary>
    public sealed class TransferSession : TransferSessionBase, ITransferSession
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Null after Delete or Dispose; the URI getters read it without a check.
        /// </summary>
        private ITransferDataServer _dataServer;

        /// <summary>
        /// Private, so sessions are only built by StartTransferSession after the snapshot and data
        /// server exist.
        /// </summary>
        private TransferSession(
            string agentHostName,
            TakeSnapshotRequest request,
            CancellationToken cancellationToken,
            IStorageService storageService,
            IShadowCopy shadowCopy,
            ITransferDataServer dataServer,
            Dictionary<VolumeName, VolumeInfo> volumes,
            Dictionary<VolumeName, Exception> errorVolumes,
            AgentTransferSettings transferSettings,
            Dictionary<VolumeName, ShadowCopyFilesCollection> shadowCopyFiles,
            List<ExcludedWriterStatus> excludedWritersStatuses,
            IBlockChecksumReaderFactory blockChecksumReaderFactory)
            : base(agentHostName, request, cancellationToken, storageService, shadowCopy, volumes, errorVolumes, transferSettings, shadowCopyFiles, excludedWritersStatuses, blockChecksumReaderFactory)
        {
            _dataServer = dataServer;
        }

        /// <summary>
        /// The base session is deleted first, then the shared data server is released.
        /// </summary>
        public override void Delete(bool backupSucceeded)
        {
            base.Delete(backupSucceeded);
            if (_dataServer != null)
            {
                _dataServer.Dispose();
                _dataServer = null;
            }
        }

        public Uri GetBlockHashesUriForVolume(VolumeName volumeName)
        {
            // Since there is one data/hashes server that handles requests from all volumes we don't care about the specific volumeName
            return _dataServer.Uri;
        }
        
        public Uri GetBlockDataUriForVolume(VolumeName volumeName)
        {
            // Since there is one data/hashes server that handles requests from all volumes we don't care about the specific volumeName
            return _dataServer.Uri;
        }

        /// <summary>
        /// Takes a snapshot of the requested volumes
        /// and start the block hashes producers and data requests handlers for each volume
        /// </summary>
        public static TransferSession StartTransferSession(
            string agentHostName,
            IPAddress coreIPAddress,
            TakeSnapshotRequest request,
            CancellationToken cancellationToken,
            IShadowCopyService shadowCopyService,
            IDriversService driversService,
            IStorageService storageService,
            ITransferDataServerFactory transferDataServerFactory,
            Common.Contracts.TevoLib.ITevoLibWrapper driverApi,
            AgentTransferSettings transferSettings, 
            IBlockChecksumReaderFactory blockChecksumReaderFactory)
        {
            // Any failure, including from GetMetadata or snapshot preparation, is logged and
            // wrapped by the outer catch.
            try
            {
                // The metadata is only used while starting and is not passed to the session, so it
                // is disposed when this method returns or throws.
                using (var storageMetadata = storageService.GetMetadata(false, false, false, false))
                {
                    Dictionary<VolumeName, Exception> errorVolumes;
                    IShadowCopy shadowCopy;
                    Dictionary<VolumeName, VolumeInfo> volumes = null;
                    ITransferDataServer dataServer = null;

                    Dictionary<VolumeName, ShadowCopyFilesCollection> shadowCopyFiles;
                    List<VolumeName> skippedVolumes;
                    List<ExcludedWriterStatus> excludedWritersStatusCollection;
                    
                    // Runs outside the inner try, so if it throws, nothing below is cleaned up and
                    // control goes straight to the outer catch.
                    PrepareToTakeSnapshot(request, shadowCopyService, driversService, driverApi, storageMetadata,
                    out errorVolumes, out shadowCopy, out shadowCopyFiles, out skippedVolumes, out excludedWritersStatusCollection);

                    try
                    {
                        volumes = FixVolumeListAfterRetrievingShadowVolumeInformation(request, driversService, storageService, storageMetadata, shadowCopy, skippedVolumes, errorVolumes);
                        // One server is created for all volumes, which is why both URI getters
                        // ignore the volume name.
                        dataServer = CreateTransferDataServer(agentHostName, coreIPAddress, request, cancellationToken, transferDataServerFactory, volumes, transferSettings.DisableTransmitFileFeature);

                        return new TransferSession(agentHostName, request, cancellationToken, storageService, shadowCopy, dataServer, volumes, errorVolumes, transferSettings, shadowCopyFiles, excludedWritersStatusCollection, blockChecksumReaderFactory);
                    }
                    catch
                    {
                        // Releases in order: the data server, the shadow copy, then each volume's
                        // handles; volumes is still null if the volume-list step threw.
                        if (dataServer != null)
                        {
                            dataServer.Dispose();
                        }

                        // The shadow copy came from PrepareToTakeSnapshot; with no session to own
                        // it, it is disposed here.
                        shadowCopy.Dispose();
                        if (volumes != null)
                        {
                            foreach (VolumeInfo volume in volumes.Values)
                            {
                                if (volume.Volume != null)
                                {
                                    volume.Volume.Dispose();
                                }
                                if (volume.DriverVolume != null)
                                {
                                    volume.DriverVolume.Dispose();
                                }
                            }
                            volumes.Clear();
                        }

                        // The rethrow keeps the original exception for the outer catch to log and
                        // wrap.
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to take snapshot");
                // Callers see only TransferFailedException, with the original failure as its inner
                // exception.
                throw new TransferFailedException(ex);
            }
        }

        /// <summary>
        /// Only the data server is released here; the rest is left to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _dataServer != null)
            {
                _dataServer.Dispose();
                _dataServer = null;
            }

            base.Dispose(disposing);
        }
    }
}
