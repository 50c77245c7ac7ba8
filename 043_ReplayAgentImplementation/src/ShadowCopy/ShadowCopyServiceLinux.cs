/*
 * Adapts the platform shadow copy interface to Linux block snapshots. TakeSnapshot logs the
 * requested volumes and passes the snapshot type and volumes to ShadowCopyInstanceLinux.
 * GatherWriterMetadata reports a single fixed writer that describes the Linux snapshot mechanism.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Replay.Agent.Contracts.ShadowCopy;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Implementation.Drivers;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.ShadowCopy;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;

namespace Replay.Agent.Implementation.ShadowCopy
{
    public class ShadowCopyServiceLinux : IShadowCopyService
    {
        private IDriverApi _api;
        private readonly LinuxHardware _hardware;
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Fixed writer identifier reported by GatherWriterMetadata.
        /// </summary>
        private static readonly Guid LinuxVssGuid = Guid.Parse("60f84645-7bec-4769-8ed4-7533ce509dc0");


        public ShadowCopyServiceLinux(LinuxHardware hardware, IDriverApi api)
        {
            _hardware = hardware;
            _api = api;
        }

        public IShadowCopy TakeSnapshot(
            TakeSnapshotRequest request,
            VolumeName[] volumesToSnap,
            IStorageMetadata storageMetadata,
            out Dictionary<VolumeName, ShadowCopyFilesCollection> shadowCopyFiles,
            out List<ExcludedWriterStatus> excludedWritersStatuses)
        {
            var volumeNames = volumesToSnap.Select(v => $"'{v.DisplayName}'").ToArray();
            _logger.Trace("Take snapshot being called for volumes: {0}", string.Join(", ", volumeNames));

            // Both out collections are always returned empty, and storageMetadata is not used;
            // ShadowCopyType is the only part of the request that is read.
            shadowCopyFiles = new Dictionary<VolumeName, ShadowCopyFilesCollection>();
            excludedWritersStatuses = new List<ExcludedWriterStatus>();

            return ShadowCopyInstanceLinux.TakeSnapshot(request.ShadowCopyType, volumesToSnap, _hardware, _api);
        }

        public ICollection<WriterMetadata> GatherWriterMetadata()
        {
            var writers = new List<WriterMetadata>();
            // The version comes from the executing assembly and InstanceId is Guid.Empty, so every
            // call returns an equivalent one-item list.
            var writer = new WriterMetadata
            {
                Version = Assembly.GetExecutingAssembly().GetName().Version,
                WriterId = LinuxVssGuid,
                InstanceId = Guid.Empty,
                WriterName = "Linux Blksnap",
                InstanceName = "Linux Blksnap"
            };

            writers.Add(writer);
            return writers;
        }
    }
}
