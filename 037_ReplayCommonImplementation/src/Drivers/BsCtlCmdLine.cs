using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Contracts.Utilities.ProcessRunner;
using Replay.Common.Contracts.Utilities.StatusWriter;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Utilities.ProcessRunner;
using Replay.Common.Implementation.Utilities.StatusWriter;
using Replay.Logging;

namespace Replay.Common.Implementation.Drivers
{
    /// <summary>
    /// Controls the kernel module through its command-line tool, one run of the tool a request.
    /// The tool takes the words of the library's entry point and then its arguments (bsctl_snapshot_start
    /// is "bsctl snapshot start DEVICE [--incremental]"), exits with the module's error code, and
    /// prints its answer one row a line: a device row in the columns that BlockSnapDevice reads,
    /// an extent as its start and its length in the library's units.
    /// </summary>
    public class BsCtlCmdLine : IBsCtl
    {
        private const string BsCtlTool = "bsctl";

        /// <summary>
        /// Change log extents give their length in pages of this size, as the library's do.
        /// </summary>
        private const uint PageSize = 4096;

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        private readonly IProcessRunnerFactory _processRunnerFactory = new ProcessRunnerFactory();

        private readonly IStatusWriterFactory _statusWriterFactory = new StatusWriterFactory();

        /// <summary>
        /// The module's API version, which says which columns its device rows have; -1 until the
        /// tool has answered.
        /// </summary>
        private int _apiVersion = -1;

        public string GetBlockSnapVersion()
        {
            List<string> rows;
            if (Run(out rows, "version") != BlockSnapCodes.Success || rows.Count == 0)
            {
                throw new InvalidOperationException("GetBlockSnapVersion failed to return a proper value");
            }

            return rows[0];
        }

        public int GetBlockSnapApiVersion()
        {
            List<string> rows;
            int apiVersion;
            return Run(out rows, "api", "version") == BlockSnapCodes.Success && rows.Count > 0 && int.TryParse(rows[0], out apiVersion) ? apiVersion : 0;
        }

        public BlockSnapCodes GetAttachedDevices(ref List<BlockSnapDevice> attachedDevices)
        {
            List<string> rows;
            var result = Run(out rows, "device", "list", "get");
            if (result == BlockSnapCodes.Success)
            {
                attachedDevices = rows.Select(ToDevice).ToList();
            }

            return result;
        }

        public BlockSnapCodes GetBlockSnapDevice(string devicePath, ref BlockSnapDevice device)
        {
            List<string> rows;
            var result = Run(out rows, "device", "info", "get", devicePath);
            if (result == BlockSnapCodes.Success)
            {
                device = rows.Select(ToDevice).FirstOrDefault();
            }

            return result;
        }

        public BlockSnapCodes AttachDevice(string devicePath)
        {
            return Run("attach", devicePath);
        }

        public BlockSnapCodes DetachDevice(string devicePath)
        {
            return Run("detach", devicePath);
        }

        public BlockSnapCodes StartSnapshot(string devicePath, out string snapshotDevicePath, bool isIncremental = false)
        {
            List<string> rows;
            var result = isIncremental ? Run(out rows, "snapshot", "start", devicePath, "--incremental") : Run(out rows, "snapshot", "start", devicePath);
            snapshotDevicePath = result == BlockSnapCodes.Success ? rows.FirstOrDefault() : null;
            return result;
        }

        public BlockSnapCodes CompleteSnapshot(string devicePath)
        {
            return Run("snapshot", "complete", devicePath);
        }

        public BlockSnapCodes CancelSnapshot(string devicePath)
        {
            return Run("snapshot", "cancel", devicePath);
        }

        /// <summary>
        /// Each row is an extent: its first sector and its length in pages, clipped to the part.
        /// </summary>
        public BlockSnapCodes GetChangedBlocksForSnapshot(string devicePath, uint sectorSize, ulong totalSectorsInPart, ref IBitmap bitmap)
        {
            bitmap = new SparseBitmap(totalSectorsInPart);
            List<string> rows;
            var result = Run(out rows, "chlog", "get", devicePath);
            if (result != BlockSnapCodes.Success)
            {
                return result;
            }

            foreach (var extent in rows.Select(ToExtent))
            {
                var start = extent[0];
                var length = extent[1] * (PageSize / sectorSize);
                if (start >= totalSectorsInPart)
                {
                    throw new InvalidOperationException(string.Format("Failed to create change log for device '{0}': got extent start '{1}', total sectors in part '{2}'.", devicePath, start, totalSectorsInPart));
                }

                bitmap.SetRange(start, Math.Min(length, totalSectorsInPart - start), true);
            }

            return result;
        }

        public BlockSnapCodes CreateChangelogStorage(string mountDevicePath)
        {
            return Run("chlog", "create", mountDevicePath);
        }

        public BlockSnapCodes MapChangelogStorage(string mountDevicePath)
        {
            return Run("chlog", "map", mountDevicePath);
        }

        public BlockSnapCodes ResetChangelogStorage(string mountDevicePath)
        {
            return Run("chlog", "reset", mountDevicePath);
        }

        /// <summary>
        /// The store is sized either by bytes or by percent, the other one given as 0, as the
        /// library takes them.
        /// </summary>
        public BlockSnapCodes CreateDataStorageBySize(string mountDevicePath, ulong size)
        {
            return Run("data", "create", mountDevicePath, Invariant(size), "0");
        }

        public BlockSnapCodes CreateDataStorageByPercent(string mountDevicePath, double percent)
        {
            return Run("data", "create", mountDevicePath, "0", Invariant(percent));
        }

        public BlockSnapCodes MapDataStorage(string mountDevicePath)
        {
            return Run("data", "map", mountDevicePath);
        }

        public BlockSnapCodes UnmapDataStorage(string mountDevicePath)
        {
            return Run("data", "unmap", mountDevicePath);
        }

        public BlockSnapCodes CheckDataStorageBySize(string mountDevicePath, ulong size)
        {
            return Run("data", "check", mountDevicePath, Invariant(size), "0");
        }

        public BlockSnapCodes CheckDataStorageByPercent(string mountDevicePath, double percent)
        {
            return Run("data", "check", mountDevicePath, "0", Invariant(percent));
        }

        public BlockSnapCodes MapMetadataStorage(string mountDevicePath)
        {
            return Run("metadata", "map", mountDevicePath);
        }

        public BlockSnapCodes UpdateMetadataStorage(string mountDevicePath)
        {
            return Run("metadata", "update", mountDevicePath);
        }

        /// <summary>
        /// The extents to restore follow the two devices, each as "start:length" in the bitmap's
        /// units.
        /// </summary>
        public BlockSnapCodes StartInstantRollback(string sourceDevicePath, string targetDevicePath, IBitmap bitmap)
        {
            var arguments = new List<string> { "start", "instant", "rollback", sourceDevicePath, targetDevicePath };
            arguments.AddRange(bitmap.GetExtents(0).Select(e => Invariant(e.Index) + ":" + Invariant(e.Length)));
            return Run(arguments.ToArray());
        }

        public BlockSnapCodes GetInstantRollbackStatus(string targetDevicePath, out ulong restoredBytes)
        {
            List<string> rows;
            var result = Run(out rows, "get", "instant", "rollback", "status", targetDevicePath);
            restoredBytes = result == BlockSnapCodes.Success && rows.Count > 0 ? ulong.Parse(rows[0], CultureInfo.InvariantCulture) : 0;
            return result;
        }

        /// <summary>
        /// Each row is an extent of the file, in clusters.
        /// </summary>
        public IEnumerable<ClusterExtent> GetFileMap(string devicePath, string filePath)
        {
            List<string> rows;
            var result = Run(out rows, "aafmap", "get", devicePath, filePath);
            if (result != BlockSnapCodes.Success)
            {
                throw new InvalidOperationException(string.Format("GetFileMap failed to return file map, device '{0}', file '{1}', error code {2}", devicePath, filePath, result));
            }

            return rows.Select(ToExtent).Select(e => new ClusterExtent { ClusterOffset = e[0], ClusterLength = e[1] }).ToList();
        }

        private BlockSnapDevice ToDevice(string row)
        {
            if (_apiVersion < 0)
            {
                _apiVersion = GetBlockSnapApiVersion();
            }

            return new BlockSnapDevice(row.Split(LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries), _apiVersion);
        }

        private static ulong[] ToExtent(string row)
        {
            return row.Split(LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries).Select(n => ulong.Parse(n, CultureInfo.InvariantCulture)).ToArray();
        }

        private static string Invariant(IFormattable value)
        {
            return value.ToString(null, CultureInfo.InvariantCulture);
        }

        private BlockSnapCodes Run(params string[] arguments)
        {
            List<string> rows;
            return Run(out rows, arguments);
        }

        /// <summary>
        /// Runs the tool and gives its exit status as the module's code; the rows of its output
        /// are the lines that are not empty.
        /// </summary>
        private BlockSnapCodes Run(out List<string> rows, params string[] arguments)
        {
            var output = new StringBuilder();
            var errorOutput = new StringBuilder();
            var startInfo = new ProcessStartInfo(BsCtlTool, string.Join(" ", arguments.Select(a => "\"" + a + "\"")));
            using (var runner = _processRunnerFactory.Create(startInfo, _statusWriterFactory.Create(output, errorOutput)))
            {
                try
                {
                    // Read while the tool runs: a change log can outgrow the pipe.
                    runner.Execute(LinuxUtilities.InfiniteTimeout, true);
                }
                catch (InvalidOperationException)
                {
                    // The tool ended with an error code, which is returned below.
                }

                var result = (BlockSnapCodes)runner.ExitCode;
                if (result != BlockSnapCodes.Success)
                {
                    _logger.Warn("'{0} {1}' failed: error code '{2}', error message '{3}'", BsCtlTool, startInfo.Arguments, result, errorOutput.ToString().Trim());
                }

                rows = output.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                return result;
            }
        }
    }
}
