/*
 * Lists the md RAID arrays on a Linux host by running mdadm --detail --scan and building one
 * RaidVolumeGroup per output line. The builder is given the same /proc/mdstat snapshot for each
 * line. A missing /proc/mdstat or a failed mdadm run is reported as RaidNotInstalledException,
 * which callers treat as no RAID present. Once both checks pass, a single array that fails to
 * parse is logged and skipped, so the remaining arrays are still returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Replay.Common.Contracts.Raid;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;

namespace Replay.Agent.Implementation.Raid
{
    public class RaidVolumeGroupsMetadataReader : IRaidVolumeGroupsMetadataReader
    {
        private readonly IRaidVolumeGroupMetadataBuilder _builder;
        private readonly LinuxHardware _linuxHardware;

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private const string MdstatFilePath = "/proc/mdstat";

        public RaidVolumeGroupsMetadataReader(IRaidVolumeGroupMetadataBuilder builder, LinuxHardware linuxHardware)
        {
            _builder = builder;
            _linuxHardware = linuxHardware;
        }

        public IList<RaidVolumeGroup> GetRaidVolumeGroups()
        {
            List<RaidVolumeGroup> raidVolumeGroups = new List<RaidVolumeGroup>();

            // This check comes before mdadm is run, so a host without md support raises
            // RaidNotInstalledException without calling mdadm.
            if (!File.Exists(MdstatFilePath))
            {
                throw new RaidNotInstalledException(String.Format("File '{0}' does not exist. Agent doesn't read RAID metadata from on-disk representation without of mdadm installed.", MdstatFilePath));
            }

            string mdadmDetailScanOutput = String.Empty;
            if (!LinuxUtilities.ExecuteRaidCommand(@"--detail --scan", ref mdadmDetailScanOutput))
            {
                throw new RaidNotInstalledException("Failed to execute mdadm utility. Agent doesn't read RAID metadata from on-disk representation without of mdadm installed.");
            }

            // mdstat is read once, after the scan, and the same lines are searched for every
            // array.
            string[] mdstat = File.ReadAllLines(MdstatFilePath);
            foreach (string s in mdadmDetailScanOutput.Split('\n'))
            {
                // Blank entries, such as the one after a trailing newline, are skipped.
                if (!string.IsNullOrEmpty(s))
                {
                    try
                    {
                        // Exceptions are caught per line here, so a malformed array is dropped and
                        // logged while the rest are kept.
                        RaidVolumeGroup metadata = _builder.BuildMetadata(s, mdstat, _linuxHardware);
                        if (metadata != null)
                        {
                            raidVolumeGroups.Add(metadata);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.ErrorException(ex, "Failed to build metadata for raid.");
                    }
                }
            }

            return raidVolumeGroups;
        }
    }
}
