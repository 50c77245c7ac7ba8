using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Replay.Agent.Contracts.Rollback;
using Replay.Common.Contracts.Lvm;
using Replay.Common.Contracts.Raid;
using Replay.Common.Contracts.Rollback;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;

namespace Replay.Agent.Implementation.Rollback
{
    /// <summary>
    /// Partitions the machine's disks for a rollback: every existing partition of a requested disk
    /// is replaced by the requested ones (sfdisk), then the requested RAID sets (mdadm) and LVM
    /// groups (lvm) are built on them. Each new volume is answered by the agent's volume name with
    /// the source volume it is meant for.
    /// </summary>
    public class Partitioner : IPartitioner
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// mdadm's level for each RAID type.
        /// </summary>
        private static readonly Dictionary<RaidLogicalVolumeType, string> RaidLevels = new Dictionary<RaidLogicalVolumeType, string>
        {
            { RaidLogicalVolumeType.Linear, "linear" },
            { RaidLogicalVolumeType.Striped, "0" },
            { RaidLogicalVolumeType.Mirror, "1" },
            { RaidLogicalVolumeType.Raid4, "4" },
            { RaidLogicalVolumeType.Raid5, "5" },
            { RaidLogicalVolumeType.Raid6, "6" },
            { RaidLogicalVolumeType.Raid10, "10" },
        };

        private static readonly Dictionary<RaidSuperblockFormat, string> RaidMetadataVersions = new Dictionary<RaidSuperblockFormat, string>
        {
            { RaidSuperblockFormat.Version_0_9, "0.90" },
            { RaidSuperblockFormat.Version_1_0, "1.0" },
            { RaidSuperblockFormat.Version_1_1, "1.1" },
            { RaidSuperblockFormat.Version_1_2, "1.2" },
        };

        private readonly LinuxHardware _linuxHardware;

        public Partitioner(LinuxHardware linuxHardware)
        {
            _linuxHardware = linuxHardware;
        }

        public PartitionResponse ExecutePartitioning(PartitionRequest request)
        {
            _linuxHardware.RefreshDevices();

            // The new partitions by disk device and partition number, with what each was made for.
            var laidOut = new List<Tuple<string, uint, CreatePartition>>();
            foreach (var diskPartitions in request.PartitionsToCreate.GroupBy(p => p.DiskNumber))
            {
                LinuxDisk disk = _linuxHardware.GetDiskByNumber((int)diskPartitions.Key);
                if (disk == null)
                {
                    throw new PartitioningException(string.Format(CultureInfo.InvariantCulture, "Disk number {0} is not found.", diskPartitions.Key));
                }

                List<CreatePartition> partitions = diskPartitions.OrderBy(p => p.Sequence).ToList();
                LayOutDisk(disk, partitions);
                for (int i = 0; i < partitions.Count; i++)
                {
                    laidOut.Add(Tuple.Create(disk.DevicePath, PartitionNumber(partitions, i), partitions[i]));
                }
            }

            _linuxHardware.RefreshDevices();
            List<LinuxPartition> devices = _linuxHardware.Partitions;
            var response = new PartitionResponse();
            foreach (var partition in laidOut)
            {
                LinuxPartition created = devices.FirstOrDefault(p => p.Disk.DevicePath == partition.Item1 && p.PartitionNumber == partition.Item2);
                if (created == null)
                {
                    throw new PartitioningException(string.Format(CultureInfo.InvariantCulture, "Partition {0} of disk '{1}' is not found after partitioning.", partition.Item2, partition.Item1));
                }

                if (partition.Item3.IsSwap)
                {
                    Run("mkswap", "-f " + created.DevicePath);
                }

                response.NewPartitions.Add(new NewPartition { TargetVolumeName = created.GuidName, SourceVolumeId = partition.Item3.SourceVolumeId });
            }

            // Members are found by disk and partition number, as the agent's metadata gives them,
            // before new RAID and LVM devices can renumber the disks.
            Func<uint, uint, string> member = (diskNumber, index) =>
            {
                LinuxPartition device = devices.FirstOrDefault(p => p.Disk.DriveNumber == diskNumber && p.PartitionNumber == index);
                if (device == null)
                {
                    throw new PartitioningException(string.Format(CultureInfo.InvariantCulture, "Volume {0} of disk number {1} is not found.", index, diskNumber));
                }

                return device.DevicePath;
            };

            // The new RAID and LVM devices by the link they are made under, with their source volumes.
            var virtualDevices = new Dictionary<string, string>();
            foreach (RaidVolumeGroup group in request.RaidsToCreate)
            {
                virtualDevices.Add(CreateRaid(group, group.PhysicalVolumes.Select(pv => member(pv.PhysicalDiskNumber, pv.PhysicalDiskVolumeIndex))), group.LogicalVolume.WindowsGuidName);
            }

            foreach (PhysicalVolumeGroup group in request.LvmsToCreate)
            {
                foreach (var logicalVolume in CreateLvm(group, group.PhysicalVolumes.Select(pv => member(pv.PhysicalDiskNumber, pv.PhysicalDiskVolumeIndex))))
                {
                    virtualDevices.Add(logicalVolume.Key, logicalVolume.Value);
                }
            }

            if (virtualDevices.Count > 0)
            {
                _linuxHardware.RefreshDevices();
                foreach (var virtualDevice in virtualDevices)
                {
                    string devicePath = virtualDevice.Key.ReadLinkTarget();
                    LinuxPartition created = _linuxHardware.Partitions.FirstOrDefault(p => p.DevicePath == devicePath);
                    if (created == null)
                    {
                        throw new PartitioningException(string.Format(CultureInfo.InvariantCulture, "Device '{0}' is not found after it was made.", virtualDevice.Key));
                    }

                    response.NewPartitions.Add(new NewPartition { TargetVolumeName = created.GuidName, SourceVolumeId = virtualDevice.Value });
                }
            }

            return response;
        }

        /// <summary>
        /// The number that the disk gives the partition at <paramref name="index"/>: on MBR, past
        /// four partitions the fourth and later are logical ones in an extended partition, which
        /// takes number 4.
        /// </summary>
        private static uint PartitionNumber(List<CreatePartition> partitions, int index)
        {
            return (uint)(HasExtended(partitions) && index >= 3 ? index + 2 : index + 1);
        }

        private static bool HasExtended(List<CreatePartition> partitions)
        {
            return partitions[0].PartitionStyle != PartitionStyle.GPT && partitions.Count > 4;
        }

        /// <summary>
        /// Writes a new partition table with the partitions to the disk and has the kernel read it.
        /// </summary>
        private static void LayOutDisk(LinuxDisk disk, List<CreatePartition> partitions)
        {
            bool gpt = partitions[0].PartitionStyle == PartitionStyle.GPT;
            ulong sectorSize = disk.SectorSize == 0 ? LinuxUtilities.DefaultBlockSize : disk.SectorSize;
            var script = new StringBuilder(gpt ? "label: gpt\n" : "label: dos\n");
            for (int i = 0; i < partitions.Count; i++)
            {
                CreatePartition partition = partitions[i];
                if (i == 3 && HasExtended(partitions))
                {
                    script.Append("type=5\n");
                }

                var fields = new List<string>();
                if (partition.StartingOffset != 0)
                {
                    fields.Add("start=" + partition.StartingOffset / sectorSize);
                }

                if (partition.Capacity != 0)
                {
                    fields.Add("size=" + partition.Capacity / sectorSize);
                }

                fields.Add("type=" + (gpt ? GptType(partition) : MbrType(partition)));
                if (partition.IsActive && !gpt)
                {
                    fields.Add("bootable");
                }

                script.Append(string.Join(", ", fields)).Append('\n');
            }

            _logger.Info("Partitioning disk '{0}':\n{1}", disk.DevicePath, script);
            string scriptFile = Path.GetTempFileName();
            try
            {
                File.WriteAllText(scriptFile, script.ToString());
                Run("/bin/sh", string.Format(CultureInfo.InvariantCulture, "-c \"sfdisk --wipe always --wipe-partitions always {0} < {1}\"", disk.DevicePath, scriptFile));
            }
            finally
            {
                File.Delete(scriptFile);
            }

            LinuxUtilities.RescanBlockDevice(disk.Name);
        }

        private static string MbrType(CreatePartition partition)
        {
            if (partition.IsSwap)
            {
                return "82";
            }

            return partition.PartitionType == PartitionType.PartitionEntryUnused ? "83" : ((byte)partition.PartitionType).ToString("x2", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// sfdisk's names of the GPT partition types that an MBR type stands for.
        /// </summary>
        private static string GptType(CreatePartition partition)
        {
            if (partition.IsSwap || partition.PartitionType == PartitionType.PartitionLinuxSwap)
            {
                return "S";
            }

            switch (partition.PartitionType)
            {
                case PartitionType.PartitionLinuxLvm:
                    return "V";
                case PartitionType.PartitionLinuxRaid:
                    return "R";
                case PartitionType.PartitionEfiFat:
                    return "U";
                default:
                    return "L";
            }
        }

        /// <summary>
        /// Builds the RAID set on its members; returns the link it is made under.
        /// </summary>
        private static string CreateRaid(RaidVolumeGroup group, IEnumerable<string> members)
        {
            // "host:0" is the set "0" of host "host".
            string name = group.Name.Substring(group.Name.IndexOf(':') + 1);
            string device = "/dev/md/" + name;
            var arguments = new StringBuilder();
            arguments.AppendFormat(CultureInfo.InvariantCulture, "--create {0} --run --name={1} --level={2}", device, name, RaidLevels[group.LogicalVolume.Type]);
            string metadata;
            if (RaidMetadataVersions.TryGetValue(group.SuperblockFormat, out metadata))
            {
                arguments.Append(" --metadata=").Append(metadata);
            }

            List<string> devices = members.ToList();
            arguments.AppendFormat(CultureInfo.InvariantCulture, " --raid-devices={0} {1}", devices.Count, string.Join(" ", devices));

            string output = string.Empty;
            if (!LinuxUtilities.ExecuteRaidCommand(arguments.ToString(), ref output, true))
            {
                throw new PartitioningException(string.Format(CultureInfo.InvariantCulture, "Failed to create RAID set '{0}': {1}", group.Name, output));
            }

            return device;
        }

        /// <summary>
        /// Builds the volume group on its physical volumes and its logical volumes at their sizes;
        /// returns each logical volume's link with its source volume.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> CreateLvm(PhysicalVolumeGroup group, IEnumerable<string> physicalVolumes)
        {
            string devices = string.Join(" ", physicalVolumes);
            RunLvm("pvcreate -ff -y " + devices);
            // The extent size is in sectors, as the volume group's metadata gives it.
            RunLvm(string.Format(CultureInfo.InvariantCulture, "vgcreate -y -s {0}s {1} {2}", group.ExtentSize, group.Name, devices));
            var logicalVolumes = new List<KeyValuePair<string, string>>();
            foreach (LogicalVolume logicalVolume in group.LogicalVolumes)
            {
                ulong extents = logicalVolume.Segments.Aggregate(0UL, (sum, segment) => sum + segment.ExtentCount);
                RunLvm(string.Format(CultureInfo.InvariantCulture, "lvcreate -y -n {0} -l {1} {2}", logicalVolume.Name, extents, group.Name));
                logicalVolumes.Add(new KeyValuePair<string, string>(string.Format(CultureInfo.InvariantCulture, "/dev/{0}/{1}", group.Name, logicalVolume.Name), logicalVolume.WindowsGuidName));
            }

            return logicalVolumes;
        }

        private static void RunLvm(string command)
        {
            if (!LinuxUtilities.ExecuteLvmCommand(command))
            {
                throw new PartitioningException("Failed to execute 'lvm " + command + "'.");
            }
        }

        private static void Run(string tool, string arguments)
        {
            string output = string.Empty;
            string errorOutput = string.Empty;
            int exitCode = LinuxUtilities.ExecuteCommand(tool, arguments, ref output, ref errorOutput);
            if (exitCode != 0)
            {
                throw new PartitioningException(string.Format(CultureInfo.InvariantCulture, "'{0} {1}' failed with exit code {2}: {3}{4}", tool, arguments, exitCode, errorOutput, output));
            }
        }
    }
}
