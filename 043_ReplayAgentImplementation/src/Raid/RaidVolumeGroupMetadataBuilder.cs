/*
 * Turns one line of mdadm --detail --scan output plus the lines of /proc/mdstat into a
 * RaidVolumeGroup describing an md array and its member partitions. BuildMetadata first reads the
 * scan tokens in a fixed order: state, device path, metadata or container, name and UUID. It
 * resolves each device to a partition through LinuxHardware. It then finds the array's line in
 * mdstat and reads the personality, members, block count, chunk, layout and member counts from
 * that line and the one after it. For 1.1 and 1.2 superblocks, each member's data offset comes
 * from running mdadm --examine. Malformed or unresolvable input throws InvalidOperationException
 * or a parse exception rather than returning a partial group.
 */
using System;
using System.IO;
using System.Linq;
using Replay.Common.Contracts.DataTransferObjects;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Contracts.Raid;
using Replay.Logging;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Agent.Implementation.Raid
{
    public class RaidVolumeGroupMetadataBuilder : IRaidVolumeGroupMetadataBuilder
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Example scan line: "ARRAY /dev/md0 metadata=1.2 name=srv1:0 UUID=…". The matching mdstat
        /// lines are "md0 : active raid1 sdb1[1] sda1[0]" followed by "1047552 blocks super 1.2
        /// [2/2] [UU]". Each scan token is consumed in order through index, so a missing token
        /// shifts every later check.
        /// </summary>
        public RaidVolumeGroup BuildMetadata(string mdadmDetail, string[] mdstat, LinuxHardware linuxHardware)
        {
            // The split keeps empty entries, so runs of separators produce empty tokens that
            // occupy positions in this ordered parse.
            string[] parameters = mdadmDetail.Split(LinuxUtilities.SpaceTabSeparator);

            if (parameters.Count() < 3)
            {
                throw new InvalidOperationException("Parameters count mistmatch.");
            }

            RaidVolumeGroup metadata = new RaidVolumeGroup();
            int index = 0;

            // Only the leading keyword decides the state: ARRAY marks the array active and
            // INACTIVE-ARRAY marks it inactive. The mdstat line can still override this further
            // down.
            string s = parameters[index++];
            if (s.StartsWith("ARRAY", StringComparison.Ordinal))
            {
                metadata.Active = true;
            }
            else if (s.StartsWith("INACTIVE-ARRAY", StringComparison.Ordinal))
            {
                metadata.Active = false;
            }
            else
            {
                throw new InvalidOperationException(String.Format("Unknown status of RAID ARRAY detected: '{0}'.", s));
            }

            if (metadata.Active && (parameters.Count() < 3))
            {
                throw new InvalidOperationException("Parameters count mistmatch.");
            }

            s = parameters[index++];
            if (!s.StartsWith("/dev/md", StringComparison.Ordinal))
            {
                throw new InvalidOperationException("Failed to find device path.");
            }
            // DeviceName takes the link target of the scanned path while DeviceAltName keeps the
            // path as scanned. Only the target must exist as a file, and it is the target that is
            // looked up as a partition.
            metadata.LogicalVolume.DeviceName = LinuxUtilities.ReadLinkTarget(s, -1);
            metadata.LogicalVolume.DeviceAltName = s;
            if (!File.Exists(metadata.LogicalVolume.DeviceName))
            {
                throw new InvalidOperationException(String.Format("Failed to find raid device '{0}'.", metadata.LogicalVolume.DeviceName));
            }

            LinuxPartition lpi = linuxHardware.GetPartitionForDevice(metadata.LogicalVolume.DeviceName);
            if (lpi == null)
            {
                throw new InvalidOperationException(String.Format("Failed to find partition for device '{0}'.", metadata.LogicalVolume.DeviceName));
            }

            metadata.LogicalVolume.Id = lpi.UniqueId.ToString();
            metadata.LogicalVolume.WindowsGuidName = lpi.GuidName;
            metadata.LogicalVolume.DeviceSize = lpi.NumberOfBlocks;

            // The token is either metadata=<version> or container=<path>. Substring(length + 1)
            // skips the '=' in both cases, e.g. "metadata=1.2" gives "1.2".
            string format = "metadata";
            s = parameters[index++];
            if (!s.StartsWith(format, StringComparison.Ordinal))
            {
                // An array inside a container must be followed by member=<n>, e.g.
                // "container=/dev/md/imsm0 member=0" gives Container "/dev/md/imsm0" and Member 0.
                // A non-numeric member makes Int32.Parse throw.
                format = "container";
                if (!s.StartsWith(format, StringComparison.Ordinal))
                {
                    throw new InvalidOperationException("Failed to find 'metadata' or 'container' parameter.");
                }
                metadata.SuperblockFormat = RaidSuperblockFormat.ExternalContainer;

                s = s.Substring(format.Count() + 1);
                metadata.Container = s;


                format = "member";
                s = parameters[index++];
                if (!s.StartsWith(format, StringComparison.Ordinal))
                {
                    throw new InvalidOperationException(String.Format("Failed to find '{0}' parameter.", format));
                }

                s = s.Substring(format.Count() + 1);
                metadata.Member = Int32.Parse(s);
            }
            else
            {
                // Only the listed version strings set a format, so an unlisted value such as "1.3"
                // sets none.
                s = s.Substring(format.Count() + 1);
                if (String.CompareOrdinal(s, "1.2") == 0)
                {
                    metadata.SuperblockFormat = RaidSuperblockFormat._1_2;
                }
                else if (String.CompareOrdinal(s, "1.1") == 0)
                {
                    metadata.SuperblockFormat = RaidSuperblockFormat._1_1;
                }
                else if (String.CompareOrdinal(s, "1.0") == 0)
                {
                    metadata.SuperblockFormat = RaidSuperblockFormat._1_0;
                }
                else if (String.CompareOrdinal(s, "0.9") == 0)
                {
                    metadata.SuperblockFormat = RaidSuperblockFormat._0_9;
                }
                else if (String.CompareOrdinal(s, @"ddf") == 0)
                {
                    metadata.SuperblockFormat = RaidSuperblockFormat.IntelDDF;
                }
            }

            // The array is rejected here when no superblock format was recognised above.
            if (metadata.SuperblockFormat == RaidSuperblockFormat.Invalid)
            {
                throw new InvalidOperationException("Failed to determine raid superblock version.");
            }
            // Apart from DDF, an active array must have at least five scan tokens, enough for the
            // name and UUID that follow.
            if (metadata.SuperblockFormat != RaidSuperblockFormat.IntelDDF)
            {
                if (metadata.Active && (parameters.Count() < 5))
                {
                    throw new InvalidOperationException("Parameters count mistmatch.");
                }
            }

            // Arrays inside a container skip the name step. The name may sit at the current token
            // or the one after it, so a single unexpected token in between is tolerated.
            if ((parameters.Count() > index) && (metadata.SuperblockFormat != RaidSuperblockFormat.ExternalContainer))
            {
                format = "name";
                s = parameters[index++];
                if (!s.StartsWith(format, StringComparison.Ordinal))
                {
                    if (parameters.Count() > index)
                    {
                        s = parameters[index++];
                    }
                    if (!s.StartsWith(format, StringComparison.Ordinal))
                    {
                        throw new InvalidOperationException(String.Format("Failed to find '{0}' parameter.", format));
                    }
                }

                s = s.Substring(format.Count() + 1);
                metadata.Name = s;
                metadata.LogicalVolume.Name = s;

                // A name of the form host:array sets HomeHost to the host part, e.g. "srv1:0"
                // gives "srv1". With no colon, or a colon in first position, the local machine
                // name is used. LogicalVolume.Name keeps the full string.
                int dotPos = s.IndexOf(':');
                if (dotPos > 0)
                {
                    metadata.LogicalVolume.HomeHost = s.Substring(0, dotPos);
                }
                else
                {
                    metadata.LogicalVolume.HomeHost = System.Environment.MachineName;
                }
            }

            // A UUID is optional, but if another token remains it must be UUID=…, and Id gets the
            // text after the '='.
            if (parameters.Count() > index)
            {
                format = "UUID";
                s = parameters[index++];
                if (!s.StartsWith(format, StringComparison.Ordinal))
                {
                    throw new InvalidOperationException(String.Format("Failed to find '{0}' parameter.", format));
                }

                s = s.Substring(format.Count() + 1);
                metadata.Id = s;
            }

            // Starts at 1 to skip the first mdstat line. The loop stops at the first line whose
            // device name matches the array.
            for (int i = 1; i < mdstat.Length; ++i)
            {
                string[] values = mdstat[i].Split(LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
                if (values.Count() > (metadata.Active ? 4 : 3))
                {
                    // The match is a suffix test, e.g. DeviceName "/dev/md127" matches the token
                    // "md127".
                    if (metadata.LogicalVolume.DeviceName.EndsWith(values[0], StringComparison.Ordinal))
                    {
                        if ((i + 1) >= mdstat.Length)
                        {
                            throw new InvalidOperationException("mdstat length mismatch.");
                        }
                        // The line after the array line holds the size and options, e.g. "2095104
                        // blocks super 1.2 level 5, 512k chunk, algorithm 2 [3/3] [UUU]". Its
                        // tokens are addressed by position from here on.
                        string[] slotParams = mdstat[i + 1].Split(LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
                        if (slotParams.Count() < 4)
                        {
                            throw new InvalidOperationException("Parameters count mistmatch.");
                        }

                        // The mdstat state replaces the state from the scan line, since the third
                        // token reads "active" or something else such as "inactive".
                        metadata.Active = String.CompareOrdinal(values[2], "active") == 0;

                        // For DDF or container arrays, "super external:/md127/0" stores "/md127/0"
                        // as ExternalSuperblock. When the form differs, the field is left
                        // unchanged.
                        if ((metadata.SuperblockFormat == RaidSuperblockFormat.IntelDDF) ||
                            (metadata.SuperblockFormat == RaidSuperblockFormat.ExternalContainer))
                        {
                            format = "external";
                            s = slotParams[3];
                            if ((String.CompareOrdinal(slotParams[2], "super") == 0) &&
                                s.StartsWith(format, StringComparison.Ordinal))
                            {
                                s = s.Substring(format.Count() + 1);
                                metadata.ExternalSuperblock = s;
                            }
                        }

                        if ((slotParams.Count() < 6) && metadata.Active)
                        {
                            throw new InvalidOperationException("Parameters count mistmatch.");
                        }
                        // The first token of the size line is the array's block count. A
                        // non-numeric value makes UInt64.Parse throw.
                        metadata.Blocks = UInt64.Parse(slotParams[0]);
                        // Scans from the first token after the state (index 3 when active, 2 when
                        // inactive) for a known personality. The last token is not a candidate, so
                        // at least one device token always follows. For DDF, the first
                        // unrecognised token is taken as IntelMatrix.
                        for (int j = (metadata.Active ? 3 : 2); j < (values.Count() - 1); ++j)
                        {
                            if (String.CompareOrdinal(values[j], "linear") == 0)
                            {
                                metadata.LogicalVolume.Type = RaidLogicalVolumeType.Linear;
                            }
                            else if (String.CompareOrdinal(values[j], "raid0") == 0)
                            {
                                metadata.LogicalVolume.Type = RaidLogicalVolumeType.Raid0;
                            }
                            else if (String.CompareOrdinal(values[j], "raid1") == 0)
                            {
                                metadata.LogicalVolume.Type = RaidLogicalVolumeType.Raid1;
                            }
                            else if (String.CompareOrdinal(values[j], "raid4") == 0)
                            {
                                metadata.LogicalVolume.Type = RaidLogicalVolumeType.Raid4;
                            }
                            else if (String.CompareOrdinal(values[j], "raid5") == 0)
                            {
                                metadata.LogicalVolume.Type = RaidLogicalVolumeType.Raid5;
                            }
                            else if (String.CompareOrdinal(values[j], "raid6") == 0)
                            {
                                metadata.LogicalVolume.Type = RaidLogicalVolumeType.Raid6;
                            }
                            else if (String.CompareOrdinal(values[j], "raid10") == 0)
                            {
                                metadata.LogicalVolume.Type = RaidLogicalVolumeType.Raid10;
                            }
                            else if (String.CompareOrdinal(values[j], "multipath") == 0)
                            {
                                metadata.LogicalVolume.Type = RaidLogicalVolumeType.Multipath;
                            }
                            else if (metadata.SuperblockFormat == RaidSuperblockFormat.IntelDDF)
                            {
                                metadata.LogicalVolume.Type = RaidLogicalVolumeType.IntelMatrix;
                            }
                            // Once a type is found, or the state token is "inactive", every
                            // remaining token is read as a member such as "sdb1[1]". That example
                            // gives Device "/dev/sdb1" and Number 1. The outer scan then stops.
                            if ((metadata.LogicalVolume.Type != RaidLogicalVolumeType.Unknown) || (String.CompareOrdinal(values[j], "inactive") == 0))
                            {
                                for (int k = (j + 1); k < values.Count(); ++k)
                                {
                                    int index1 = values[k].IndexOf('[');
                                    int index2 = values[k].IndexOf(']');
                                    if ((index1 == -1) || (index2 == -1))
                                    {
                                        throw new InvalidOperationException("Invalid index.");
                                    }
                                    RaidPhysicalVolume rpv = new RaidPhysicalVolume();
                                    rpv.Device = "/dev/" + values[k].Substring(0, index1);

                                    string indexString = values[k].Substring(index1 + 1, index2 - index1 - 1);
                                    rpv.Number = UInt32.Parse(indexString);

                                    // If the /dev name is not a known partition, the lookup is
                                    // retried with its link target before the member is rejected.
                                    lpi = linuxHardware.GetPartitionForDevice(rpv.Device);
                                    if (lpi == null)
                                    {
                                        string s1 = LinuxUtilities.ReadLinkTarget(rpv.Device, -1);
                                        if (!string.IsNullOrEmpty(s1))
                                        {
                                            lpi = linuxHardware.GetPartitionForDevice(s1);
                                        }
                                        if (lpi == null)
                                        {
                                            throw new InvalidOperationException(String.Format("Failed to find partition for device '{0}'.", rpv.Device));
                                        }
                                    }
                                    rpv.Id = lpi.UniqueId.ToString();
                                    rpv.DeviceStart = lpi.StartBlock;
                                    rpv.DeviceSize = lpi.NumberOfBlocks;
                                    rpv.PhysicalDiskNumber = (uint)lpi.Disk.DriveNumber;
                                    rpv.PhysicalDiskVolumeIndex = lpi.PartitionNumber;

                                    // 0.9, 1.0, DDF and container members keep their data at
                                    // offset 0. For 1.1 and 1.2 the offset is read from the member
                                    // itself.
                                    if (metadata.SuperblockFormat == RaidSuperblockFormat._0_9 ||
                                        metadata.SuperblockFormat == RaidSuperblockFormat._1_0 ||
                                        metadata.SuperblockFormat == RaidSuperblockFormat.IntelDDF ||
                                        metadata.SuperblockFormat == RaidSuperblockFormat.ExternalContainer)
                                    {
                                        rpv.PhysicalExtentStart = 0;
                                    }
                                    else if (metadata.SuperblockFormat == RaidSuperblockFormat._1_1 ||
                                             metadata.SuperblockFormat == RaidSuperblockFormat._1_2)
                                    {
                                        // The device path goes into the mdadm --examine argument
                                        // string only if IsSafeDevicePath accepts it. Otherwise,
                                        // or if the command fails or prints nothing, the fallback
                                        // below applies.
                                        string s1 = String.Empty;
                                        if (IsSafeDevicePath(rpv.Device) &&
                                            LinuxUtilities.ExecuteRaidCommand(@"--examine " + rpv.Device, ref s1) &&
                                            !string.IsNullOrEmpty(s1))
                                        {
                                            foreach (string t in s1.Split('\n'))
                                            {
                                                if (!string.IsNullOrEmpty(t))
                                                {
                                                    string[] values1 = t.Split(LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);

                                                    // Looks for the first "Data Offset : 2048 sectors"
                                                    // line, which splits into five tokens with the value
                                                    // at index 3 and the unit at index 4. For that line,
                                                    // PhysicalExtentStart becomes 2048. A different unit
                                                    // or an unparsable value leaves it at 0.
                                                    if (values1.Count() >= 5 && String.CompareOrdinal(values1[0], "Data") == 0 && String.CompareOrdinal(values1[1], "Offset") == 0)
                                                    {
                                                        if (String.CompareOrdinal(values1[4], "sectors") != 0)
                                                        {
                                                            break;
                                                        }
                                                        ulong rpvPhysicalExtentStart = 0;
                                                        if (ulong.TryParse(values1[3], out rpvPhysicalExtentStart))
                                                        {
                                                            rpv.PhysicalExtentStart = rpvPhysicalExtentStart;
                                                            break;
                                                        }
                                                        _logger.Error("Error getting metadata of software RAID '{0}'. Failed to parse data offset for physical volume '{1}'.",
                                                            metadata.LogicalVolume.DeviceAltName, rpv.Device);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // A zero offset, whether from a failed examine or a
                                        // missing line, falls back to
                                        // RaidMetadata.MetadataSectors.
                                        if (rpv.PhysicalExtentStart == 0)
                                        {
                                            rpv.PhysicalExtentStart = (ulong) RaidMetadata.MetadataSectors;
                                        }
                                    }
                                    // The usable extent is the partition size minus the metadata
                                    // area. For 0.9 and 1.0 that is MetadataSectors, for 1.1 and
                                    // 1.2 it is the data offset, and for DDF and container nothing
                                    // is subtracted. Example for 1.2: size 2097152 and offset 2048
                                    // give a count of 2095104, ending exactly at DeviceSize.
                                    rpv.PhysicalExtentCount = rpv.DeviceSize;

                                    if ((metadata.SuperblockFormat != RaidSuperblockFormat.IntelDDF) &&
                                        (metadata.SuperblockFormat != RaidSuperblockFormat.ExternalContainer))
                                    {
                                        if ((metadata.SuperblockFormat == RaidSuperblockFormat._0_9) ||
                                            (metadata.SuperblockFormat == RaidSuperblockFormat._1_0))
                                        {
                                            rpv.PhysicalExtentCount -= (ulong) RaidMetadata.MetadataSectors;
                                        }
                                        else if ((metadata.SuperblockFormat == RaidSuperblockFormat._1_1) ||
                                                 (metadata.SuperblockFormat == RaidSuperblockFormat._1_2))
                                        {
                                            rpv.PhysicalExtentCount -= rpv.PhysicalExtentStart;
                                        }
                                    }

                                    if (rpv.PhysicalExtentStart + rpv.PhysicalExtentCount > rpv.DeviceSize)
                                    {
                                        throw new InvalidOperationException(
                                            String.Format("Invalid physical volume '{0}' parameters: PhysicalExtentStart + PhysicalExtentCount > DeviceSize", rpv.Device));
                                    }
                                    metadata.PhysicalVolumes.Add(rpv);
                                }
                                // Members are parsed once, after the first personality or
                                // "inactive" token, then the type scan stops.
                                break;
                            }
                        }

                        // An active array whose mdstat line named no known personality cannot be
                        // described, so it is rejected.
                        if (metadata.Active && (metadata.LogicalVolume.Type == RaidLogicalVolumeType.Unknown))
                        {
                            throw new InvalidOperationException("Failed to determine raid type.");
                        }
                        // Level, chunk and layout are read only for types other than raid1,
                        // multipath and IntelMatrix. Token 4 may be "level" followed by e.g. "5,",
                        // which gives Level 5.
                        if (metadata.Active && ((metadata.LogicalVolume.Type != RaidLogicalVolumeType.Raid1) &&
                                                (metadata.LogicalVolume.Type != RaidLogicalVolumeType.Multipath) &&
                                                (metadata.LogicalVolume.Type != RaidLogicalVolumeType.IntelMatrix)))
                        {
                            int valuesOffset = 4;
                            {
                                if ((valuesOffset + 1) < slotParams.Count() && slotParams[valuesOffset] == "level")
                                {
                                    s = slotParams[valuesOffset + 1].TrimEnd(',');
                                    metadata.Level = Int32.Parse(s);
                                }
                            }

                            // raid4/5/6 lines carry "level N," before the chunk, so the chunk
                            // value sits at index 6. Other types have it at index 4. Example:
                            // "512k chunk," at 6 and 7 gives ChunkSize 524288.
                            valuesOffset = ((metadata.LogicalVolume.Type == RaidLogicalVolumeType.Raid4) ||
                                            (metadata.LogicalVolume.Type == RaidLogicalVolumeType.Raid5) ||
                                            (metadata.LogicalVolume.Type == RaidLogicalVolumeType.Raid6)) ? 6 : 4;

                            bool chunksFound = false;
                            if ((valuesOffset + 1) < slotParams.Count())
                            {
                                // After the chunk, "algorithm 2" sets Algorithm to 2. A raid10
                                // layout such as "2 near-copies" sets Algorithm 2 and Layout
                                // "near-copies".
                                if ((slotParams[valuesOffset + 1] == "rounding") || (slotParams[valuesOffset + 1].StartsWith("chunk", StringComparison.Ordinal)))
                                {
                                    s = slotParams[valuesOffset];
                                    metadata.ChunkSize = GetUIntSizeValue(s);
                                    valuesOffset += 2;
                                    chunksFound = true;

                                    if ((valuesOffset + 1) < slotParams.Count())
                                    {
                                        if (slotParams[valuesOffset] == "algorithm")
                                        {
                                            metadata.Algorithm = Int32.Parse(slotParams[valuesOffset + 1]);
                                        }

                                        if (slotParams[valuesOffset + 1].EndsWith("copies", StringComparison.Ordinal))
                                        {
                                            metadata.Algorithm = Int32.Parse(slotParams[valuesOffset]);
                                            metadata.Layout = slotParams[valuesOffset + 1];
                                        }
                                    }
                                }
                            }

                            // A chunk or rounding value is required here except for raid10.
                            if (!chunksFound && metadata.LogicalVolume.Type != RaidLogicalVolumeType.Raid10)
                            {
                                throw new InvalidOperationException(String.Format("Failed to determinate rounding/chunks for the RAID '{0}'.", metadata.Name));
                            }
                        }

                        // For raid1/4/5/6 the second-to-last token is a used/available pair, e.g.
                        // "[2/3]" gives UsedPhysicalVolumes 2 and AvailablePhysicalVolumes 3.
                        if (metadata.Active && (
                            (metadata.LogicalVolume.Type == RaidLogicalVolumeType.Raid1) ||
                            (metadata.LogicalVolume.Type == RaidLogicalVolumeType.Raid4) ||
                            (metadata.LogicalVolume.Type == RaidLogicalVolumeType.Raid5) ||
                            (metadata.LogicalVolume.Type == RaidLogicalVolumeType.Raid6)))
                        {
                            int infoIndex = slotParams.Count() - 2;
                            if (infoIndex >= 4 && slotParams[infoIndex].StartsWith("[", StringComparison.Ordinal) && slotParams[infoIndex].EndsWith("]", StringComparison.Ordinal))
                            {
                                int slashPos = slotParams[infoIndex].IndexOf('/');
                                if (slashPos == -1)
                                {
                                    // Without a slash the counts are left unset. This break leaves
                                    // the mdstat scan just as the one below does.
                                    break;
                                }
                                s = slotParams[infoIndex].Substring(1, slashPos - 1);
                                metadata.UsedPhysicalVolumes = Int32.Parse(s);
                                s = slotParams[infoIndex].Substring(slashPos + 1).TrimEnd(']');
                                metadata.AvailablePhysicalVolumes = Int32.Parse(s);
                            }
                        }
                        // Only the first matching mdstat line is used.
                        break;
                    }
                }
            }

            // An active array must have produced at least one member. This also rejects an active
            // array for which no mdstat line matched.
            if (metadata.Active && (metadata.PhysicalVolumes.Count() < 1))
            {
                throw new InvalidOperationException("Physical volumes count mismatch.");
            }

            return metadata;
        }

        /// <summary>
        /// Accepts only non-empty paths whose characters are all letters, digits, '/', '_', '-' or
        /// '.'. For example, "/dev/sdb1" passes, while a path containing a space or ';' does not.
        /// </summary>
        private static bool IsSafeDevicePath(string device)
        {
            return !string.IsNullOrEmpty(device) &&
                   device.All(ch => char.IsLetterOrDigit(ch) || ch == '/' || ch == '_' || ch == '-' || ch == '.');
        }

        /// <summary>
        /// Converts an mdstat size such as "512k" to 512 × 1024 = 524288. k, m and g (either case)
        /// mean 1024, 1048576 and 1073741824. The last character is always dropped before parsing,
        /// and an unparsable remainder returns 0.
        /// </summary>
        public static UInt32 GetUIntSizeValue(string sizeValue)
        {
            UInt32 kCoefficient = 1;
            if (sizeValue.Last() == 'k' || sizeValue.Last() =='K')
                kCoefficient = 1024;
            else if (sizeValue.Last() == 'm' || sizeValue.Last() == 'M')
                kCoefficient = 1048576;
            else if (sizeValue.Last() == 'g' || sizeValue.Last() == 'G')
                kCoefficient = 1048576 * 1024;

            UInt32 uintSizeValue = 0;
            if (!UInt32.TryParse(sizeValue.Substring(0, sizeValue.Count() - 1), out uintSizeValue))
            {
                return 0;
            }

            return uintSizeValue * kCoefficient;
        }

        /// <summary>
        /// Inverse of GetUIntSizeValue for whole kibibytes, e.g. 524288 gives "512K". A value that
        /// is not a multiple of 1024 gives an empty string.
        /// </summary>
        public static string GetStringSizeValue(UInt32 sizeValue)
        {
            if (sizeValue % 1024 != 0)
            {
                return String.Empty;
            }
            return String.Format("{0}K", (sizeValue/1024));
        }
    }
}
