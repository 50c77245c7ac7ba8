/*
 * Turns the text of one mdadm detail line and the lines of /proc/mdstat into a RaidVolumeGroup
 * that describes one Linux software RAID array, its logical volume and its member devices.
 * BuildMetadata first walks the whitespace-separated detail tokens in a fixed order: status,
 * device path, metadata or container, optional member, name and UUID. It then finds the mdstat row
 * for the same md device and reads the state, personality and members, and the geometry on the
 * blocks row that follows. The array and each member are mapped to partitions through the supplied
 * LinuxHardware, and for 1.1/1.2 superblocks the data offset is read from the output of an examine
 * command. Format mismatches found along the way throw InvalidOperationException, and the static
 * helpers convert between size strings like '512k' and byte counts.
 */
using System;
using System.Linq;
using Replay.Common.Contracts.Raid;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;

namespace Replay.Agent.Implementation.Raid
{
    /// <summary>
    /// Holds no instance state, only static fields, so one instance can build metadata for many
    /// arrays.
    /// </summary>
    public class RaidVolumeGroupMetadataBuilder : IRaidVolumeGroupMetadataBuilder
    {
        /// <summary>
        /// Used only to report a data offset that cannot be parsed.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// A device path containing any of these (whitespace, shell operators, quotes, glob
        /// characters or braces) is never placed into the examine command string.
        /// </summary>
        private static readonly char[] UnsafeCommandCharacters =
            { ' ', '\t', '\r', '\n', ';', '&', '|', '`', '$', '(', ')', '<', '>', '"', '\'', '\\', '*', '?', '!', '{', '}' };

        /// <summary>
        ///     Build RAID metadata.
        /// </summary>
        /// <param name="mdadmDetail">Output of the mdadm --detail [--export] /dev/mdX command.</param>
        /// <param name="mdstat">Output of cat /proc/mdstat command.</param>
        /// <param name="linuxHardware">Hardware information. Used to map device to drives.</param>
        public RaidVolumeGroup BuildMetadata(string mdadmDetail, string[] mdstat, LinuxHardware linuxHardware)
        {
            // Empty entries are kept, so a doubled separator yields an empty token and shifts
            // every later position. The text is expected as single-separated tokens, e.g. 'ARRAY
            // /dev/md/0 metadata=1.2 name=host:0 UUID=...'.
            string[] mdadmDetailParameters =
                mdadmDetail.Split(LinuxUtilities.SpaceTabSeparator);

            // Status, device and metadata/container tokens must all be present before any
            // indexing.
            if (mdadmDetailParameters.Count() < 3)
            {
                throw new InvalidOperationException("Parameters count mistmatch.");
            }

            RaidVolumeGroup raidVolumeGroup = new RaidVolumeGroup();

            // index is a cursor that only moves forward; each step below consumes the next token,
            // so the order of the checks must match the token order.
            int index = 0;
            string source = mdadmDetailParameters[index++];
            // 'INACTIVE-ARRAY' does not start with 'ARRAY', so the two prefixes cannot both match.
            if (source.StartsWith("ARRAY", StringComparison.Ordinal))
            {
                raidVolumeGroup.Active = true;
            }
            else if (source.StartsWith("INACTIVE-ARRAY", StringComparison.Ordinal))
            {
                raidVolumeGroup.Active = false;
            }
            else
            {
                throw new InvalidOperationException($"Unknown status of RAID ARRAY detected: '{source}'.");
            }

            if (raidVolumeGroup.Active && mdadmDetailParameters.Count() < 3)
            {
                throw new InvalidOperationException("Parameters count mistmatch.");
            }

            source = mdadmDetailParameters[index++];
            if (!source.StartsWith("/dev/md", StringComparison.Ordinal))
            {
                throw new InvalidOperationException("Failed to find device path.");
            }

            // DeviceName takes what LinuxUtilities.ReadLinkTarget returns for the printed path,
            // and DeviceAltName keeps the path as printed, which the data offset log message also
            // reports.
            raidVolumeGroup.LogicalVolume.DeviceName = LinuxUtilities.ReadLinkTarget(source, -1);
            raidVolumeGroup.LogicalVolume.DeviceAltName = source;

            // The resolved name must exist on disk before it is looked up as a partition.
            if (!System.IO.File.Exists(raidVolumeGroup.LogicalVolume.DeviceName))
            {
                throw new InvalidOperationException(
                    $"Failed to find raid device '{raidVolumeGroup.LogicalVolume.DeviceName}'.");
            }

            // The array's Id, GUID name and size come from the partition that LinuxHardware
            // reports for the md device, not from mdadm.
            LinuxPartition partition = linuxHardware.GetPartitionForDevice(raidVolumeGroup.LogicalVolume.DeviceName);
            if (partition == null)
            {
                throw new InvalidOperationException(
                    $"Failed to find partition for device '{raidVolumeGroup.LogicalVolume.DeviceName}'.");
            }

            raidVolumeGroup.LogicalVolume.Id = partition.UniqueId.ToString();
            raidVolumeGroup.LogicalVolume.WindowsGuidName = partition.GuidName;
            raidVolumeGroup.LogicalVolume.DeviceSize = partition.NumberOfBlocks;

            // parameter holds the key being matched, so Substring(parameter.Count() + 1) strips
            // the key plus one separator character; e.g. 'metadata=1.2' yields '1.2'.
            string parameter = "metadata";
            source = mdadmDetailParameters[index++];
            if (!source.StartsWith(parameter, StringComparison.Ordinal))
            {
                // A container token marks a member array of an external-metadata container. Its
                // value is kept verbatim, and a 'member=N' token must follow, which int.Parse
                // turns into Member and which throws on non-numeric text.
                parameter = "container";
                if (!source.StartsWith(parameter, StringComparison.Ordinal))
                {
                    throw new InvalidOperationException("Failed to find 'metadata' or 'container' parameter.");
                }

                raidVolumeGroup.SuperblockFormat = RaidSuperblockFormat.External;
                source = source.Substring(parameter.Count() + 1);
                raidVolumeGroup.Container = source;

                parameter = "member";
                source = mdadmDetailParameters[index++];
                if (!source.StartsWith(parameter, StringComparison.Ordinal))
                {
                    throw new InvalidOperationException($"Failed to find '{parameter}' parameter.");
                }
                source = source.Substring(parameter.Count() + 1);
                raidVolumeGroup.Member = int.Parse(source);
            }
            else
            {
                // Only five metadata values are recognised; any other value matches no branch and
                // leaves SuperblockFormat as it was.
                source = source.Substring(parameter.Count() + 1);

                if (string.CompareOrdinal(source, "1.2") == 0)
                {
                    raidVolumeGroup.SuperblockFormat = RaidSuperblockFormat.Version_1_2;
                }
                else if (string.CompareOrdinal(source, "1.1") == 0)
                {
                    raidVolumeGroup.SuperblockFormat = RaidSuperblockFormat.Version_1_1;
                }
                else if (string.CompareOrdinal(source, "1.0") == 0)
                {
                    raidVolumeGroup.SuperblockFormat = RaidSuperblockFormat.Version_1_0;
                }
                else if (string.CompareOrdinal(source, "0.9") == 0)
                {
                    raidVolumeGroup.SuperblockFormat = RaidSuperblockFormat.Version_0_9;
                }
                else if (string.CompareOrdinal(source, "ddf") == 0)
                {
                    raidVolumeGroup.SuperblockFormat = RaidSuperblockFormat.Ddf;
                }
            }

            // Rejects a metadata value that set no format.
            if (raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.None)
            {
                throw new InvalidOperationException("Failed to determine raid superblock version.");
            }

            // An active non-DDF array needs five tokens: status, device, metadata, name and UUID.
            if (raidVolumeGroup.SuperblockFormat != RaidSuperblockFormat.Ddf &&
                raidVolumeGroup.Active &&
                mdadmDetailParameters.Count() < 5)
            {
                throw new InvalidOperationException("Parameters count mistmatch.");
            }

            // External arrays skip the name step entirely, so after 'member=N' the next token is
            // read as the UUID.
            if (mdadmDetailParameters.Count() > index
                && raidVolumeGroup.SuperblockFormat != RaidSuperblockFormat.External)
            {
                parameter = "name";
                source = mdadmDetailParameters[index++];
                // When the name token is not next, one extra token is skipped and the one after it
                // must be the name. If no token follows, the same token is checked again and
                // fails.
                if (!source.StartsWith(parameter, StringComparison.Ordinal))
                {
                    // some array print out SPARE status filed inside of metadata.
                    if (mdadmDetailParameters.Count() > index)
                    {
                        source = mdadmDetailParameters[index++];
                    }
                    if (!source.StartsWith(parameter, StringComparison.Ordinal))
                    {
                        throw new InvalidOperationException($"Failed to find '{parameter}' parameter.");
                    }
                }

                source = source.Substring(parameter.Count() + 1);

                raidVolumeGroup.Name = source;
                raidVolumeGroup.LogicalVolume.Name = source;

                // HomeHost is the text before the first colon, e.g. 'server1:0' gives 'server1'. A
                // name without a colon, or one starting with it (pos 0), falls back to this
                // machine's name.
                int pos = source.IndexOf(':');
                if (pos > 0)
                {
                    raidVolumeGroup.LogicalVolume.HomeHost = source.Substring(0, pos);
                }
                else
                {
                    raidVolumeGroup.LogicalVolume.HomeHost = Environment.MachineName;
                }
            }

            // The UUID may be absent only when the tokens have run out; if any token remains, it
            // must start with UUID.
            if (mdadmDetailParameters.Count() > index)
            {
                parameter = "UUID";
                source = mdadmDetailParameters[index++];
                if (!source.StartsWith(parameter, StringComparison.Ordinal))
                {
                    throw new InvalidOperationException($"Failed to find '{parameter}' parameter.");
                }

                source = source.Substring(parameter.Count() + 1);

                raidVolumeGroup.Id = source;
            }

            // /proc/mdstat
            // Personalities : [raid1]
            // md125 : inactive sdd[1](S) sdc[0](S)
            //         6291456000 blocks super 1.2
            //
            // md20 : active raid1 sdd[1]
            //       314334208 blocks [2/1] [_U]
            for (int mdstatIndex = 1; mdstatIndex < mdstat.Length; mdstatIndex++)
            {
                // Scanning starts at row 1 because row 0 is the Personalities header. A row
                // matches when it has enough tokens and its first token, e.g. 'md20', is a suffix
                // of the resolved device name, e.g. '/dev/md20'.
                string mdstatRow = mdstat[mdstatIndex];

                string[] mdstatParameters = mdstatRow.Split(
                    LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
                // The threshold uses Active as read from mdadm. An active row needs name, colon,
                // state, personality and a device (more than four tokens); an inactive row needs
                // only name, colon, state and a device.
                if (mdstatParameters.Length > (raidVolumeGroup.Active ? 4 : 3)
                    && raidVolumeGroup.LogicalVolume.DeviceName.EndsWith(
                    mdstatParameters[0], StringComparison.Ordinal))
                {
                    // The blocks row always follows the array row, so a match on the last line is
                    // an error.
                    if (mdstatIndex + 1 >= mdstat.Length)
                    {
                        throw new InvalidOperationException("mdstat length mismatch.");
                    }

                    string[] mdstatBlocksRowParameters = mdstat[mdstatIndex + 1].Split(
                        LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);
                    if (mdstatBlocksRowParameters.Count() < 4)
                    {
                        throw new InvalidOperationException("Parameters count mistmatch.");
                    }

                    // From here on Active reflects the mdstat state rather than mdadm, and the
                    // later checks use that value.
                    raidVolumeGroup.Active =
                        string.CompareOrdinal(mdstatParameters[2], "active") == 0;

                    // For DDF and container-based arrays the blocks row may read 'N blocks super
                    // external...'; the text after 'external' and one separator character is kept
                    // as ExternalSuperblock.
                    if (raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.Ddf
                        || raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.External)
                    {
                        parameter = "external";
                        source = mdstatBlocksRowParameters[3];
                        if (string.CompareOrdinal(mdstatBlocksRowParameters[2], "super") == 0
                            && source.StartsWith(parameter, StringComparison.Ordinal))
                        {
                            source = source.Substring(parameter.Count() + 1);

                            raidVolumeGroup.ExternalSuperblock = source;
                        }
                    }

                    // An active array needs at least six tokens on the blocks row, e.g. '314334208
                    // blocks super 1.2 [2/1] [_U]'.
                    if (mdstatBlocksRowParameters.Count() < 6 && raidVolumeGroup.Active)
                    {
                        throw new InvalidOperationException("Parameters count mistmatch.");
                    }

                    // The first token of the blocks row is the array size in blocks; ulong.Parse
                    // throws on non-numeric text.
                    raidVolumeGroup.Blocks = ulong.Parse(mdstatBlocksRowParameters[0]);

                    // Active rows start at token 3, after name, colon and state. Inactive rows
                    // start at token 2, so the 'inactive' token itself triggers device parsing.
                    // Stopping one short of the end leaves at least one device token after a
                    // match, and unknown tokens are stepped over until a personality is found.
                    for (int i = raidVolumeGroup.Active ? 3 : 2; i < mdstatParameters.Length - 1; ++i)
                    {
                        if (string.CompareOrdinal(mdstatParameters[i], "linear") == 0)
                        {
                            raidVolumeGroup.LogicalVolume.Type = RaidLogicalVolumeType.Linear;
                        }
                        else if (string.CompareOrdinal(
                            mdstatParameters[i], "raid0") == 0)
                        {
                            raidVolumeGroup.LogicalVolume.Type = RaidLogicalVolumeType.Striped;
                        }
                        else if (string.CompareOrdinal(
                            mdstatParameters[i], "raid1") == 0)
                        {
                            raidVolumeGroup.LogicalVolume.Type = RaidLogicalVolumeType.Mirror;
                        }
                        else if (string.CompareOrdinal(
                            mdstatParameters[i], "raid4") == 0)
                        {
                            raidVolumeGroup.LogicalVolume.Type = RaidLogicalVolumeType.Raid4;
                        }
                        else if (string.CompareOrdinal(
                            mdstatParameters[i], "raid5") == 0)
                        {
                            raidVolumeGroup.LogicalVolume.Type = RaidLogicalVolumeType.Raid5;
                        }
                        else if (string.CompareOrdinal(
                            mdstatParameters[i], "raid6") == 0)
                        {
                            raidVolumeGroup.LogicalVolume.Type = RaidLogicalVolumeType.Raid6;
                        }
                        else if (string.CompareOrdinal(
                            mdstatParameters[i], "raid10") == 0)
                        {
                            raidVolumeGroup.LogicalVolume.Type = RaidLogicalVolumeType.Raid10;
                        }
                        else if (string.CompareOrdinal(
                            mdstatParameters[i], "multipath") == 0)
                        {
                            raidVolumeGroup.LogicalVolume.Type = RaidLogicalVolumeType.Multipath;
                        }
                        else if (raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.Ddf)
                        {
                            raidVolumeGroup.LogicalVolume.Type = RaidLogicalVolumeType.ContainerDdf;
                        }

                        // Every token after the personality (or after 'inactive') is a member
                        // device. Members are parsed once, and the break below ends the token
                        // scan.
                        if (raidVolumeGroup.LogicalVolume.Type != RaidLogicalVolumeType.None
                            || string.CompareOrdinal(mdstatParameters[i], "inactive") == 0)
                        {
                            for (int physicalVolumeIndex = i + 1; physicalVolumeIndex < mdstatParameters.Length; ++physicalVolumeIndex)
                            {
                                // A device token looks like 'sdd[1]' or 'sdd[1](S)'. The name
                                // before '[' becomes '/dev/sdd', and the digits inside the first
                                // brackets (here 1) become Number.
                                int bracketStartPosition = mdstatParameters[physicalVolumeIndex].IndexOf('[');
                                int bracketEndPosition = mdstatParameters[physicalVolumeIndex].IndexOf(']');

                                if (bracketStartPosition == -1 || bracketEndPosition == -1)
                                {
                                    throw new InvalidOperationException($"Invalid index.");
                                }

                                RaidPhysicalVolume raidPhysicalVolume = new RaidPhysicalVolume();
                                raidPhysicalVolume.Device = "/dev/" + mdstatParameters[physicalVolumeIndex].Substring(0, bracketStartPosition);
                                raidPhysicalVolume.Number = uint.Parse(mdstatParameters[physicalVolumeIndex].Substring(bracketStartPosition + 1, bracketEndPosition - bracketStartPosition - 1));

                                // partition is reused from the array lookup above and is replaced
                                // here by the member's partition.
                                partition = linuxHardware.GetPartitionForDevice(raidPhysicalVolume.Device);
                                if (partition == null)
                                {
                                    // On some systems, like SLES 12 SP1 for PPC64LE, /proc/mdstat may have device names like "loop1p1",
                                    // however, mdadm containes deive "/dev/disk/by-id/nvme-SAMSUNG_MZPLL3T8HBLS-00007_S4DMNX1MB01938-part1".
                                    string device = LinuxUtilities.ReadLinkTarget(raidPhysicalVolume.Device, -1);
                                    if (!string.IsNullOrEmpty(device))
                                    {
                                        partition = linuxHardware.GetPartitionForDevice(device);
                                    }

                                    if (partition == null)
                                    {
                                        throw new InvalidOperationException(
                                            $"Failed to find partition for device '{raidPhysicalVolume.Device}'.");
                                    }
                                }
                                
                                // Start and size of the member come from its partition in blocks,
                                // the same unit as DeviceSize.
                                raidPhysicalVolume.Id = partition.UniqueId.ToString();
                                raidPhysicalVolume.DeviceStart = partition.StartBlock;
                                raidPhysicalVolume.DeviceSize = partition.NumberOfBlocks;
                                raidPhysicalVolume.PhysicalDiskNumber = (uint)partition.Disk.DriveNumber;
                                raidPhysicalVolume.PhysicalDiskVolumeIndex = partition.PartitionNumber;

                                // For 0.90, 1.0, DDF and external formats the data is taken to
                                // start at offset 0. The 0.90 and 1.0 formats keep their
                                // superblock at the end of the device.
                                if (raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.Version_0_9
                                    || raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.Version_1_0
                                    || raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.Ddf
                                    || raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.External)
                                {
                                    raidPhysicalVolume.PhysicalExtentStart = 0;
                                }
                                else if (raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.Version_1_2
                                    || raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.Version_1_1)
                                {
                                    // For 1.1 and 1.2 the data offset varies, so it is read from
                                    // the examine output line 'Data Offset : 2048 sectors', whose
                                    // fourth token is the value.
                                    string output = string.Empty;

                                    // The examine command is built by string concatenation. A
                                    // device name containing any UnsafeCommandCharacters skips it
                                    // and gets the default offset below.
                                    if (raidPhysicalVolume.Device.IndexOfAny(UnsafeCommandCharacters) == -1
                                        && LinuxUtilities.ExecuteRaidCommand(
                                        "--examine " + raidPhysicalVolume.Device,
                                        ref output, false))
                                    {
                                        if (!string.IsNullOrEmpty(output))
                                        {
                                            string[] mdadmParameters = output.Split('\n');
                                            foreach (string mdadmParameter in mdadmParameters)
                                            {
                                                if (string.IsNullOrEmpty(mdadmParameter))
                                                {
                                                    continue;
                                                }

                                                string[] mdadmSubParameters = mdadmParameter.Split(LinuxUtilities.SpaceTabSeparator, StringSplitOptions.RemoveEmptyEntries);

                                                if (mdadmSubParameters.Count() >= 5
                                                    && string.CompareOrdinal(mdadmSubParameters[0], "Data") == 0
                                                    && string.CompareOrdinal(mdadmSubParameters[1], "Offset") == 0)
                                                {
                                                    // Only a value in sectors is accepted; any other
                                                    // unit stops the search and leaves the offset at 0.
                                                    if (string.CompareOrdinal(mdadmSubParameters[4], "sectors") != 0)
                                                    {
                                                        break;
                                                    }

                                                    ulong parsedValue = 0;
                                                    if (ulong.TryParse(mdadmSubParameters[3], out parsedValue))
                                                    {
                                                        raidPhysicalVolume.PhysicalExtentStart = parsedValue;
                                                    }
                                                    else
                                                    {
                                                        // A parse failure is logged, not thrown, and the
                                                        // default below applies.
                                                        _logger.Error(
                                                            "Error getting metadata of software RAID '{0}'. Failed to parse data offset for physical volume '{1}'.",
                                                            raidVolumeGroup.LogicalVolume.DeviceAltName,
                                                            raidPhysicalVolume.Device);
                                                    }

                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // Zero means no usable offset was found: the command was
                                    // skipped or failed, there was no Data Offset line, the unit
                                    // differed, the number was bad, or 0 was reported. In each
                                    // case RaidMetadata.MetadataSectors is used instead.
                                    if (raidPhysicalVolume.PhysicalExtentStart == 0)
                                    {
                                        raidPhysicalVolume.PhysicalExtentStart = RaidMetadata.MetadataSectors;
                                    }
                                }

                                // The usable extent is the device size less the metadata:
                                // MetadataSectors at the end for 0.90/1.0, the data offset at the
                                // start for 1.1/1.2, and nothing for DDF or external. E.g.
                                // DeviceSize 1000000 with offset 2048 gives start 2048 and count
                                // 997952.
                                raidPhysicalVolume.PhysicalExtentCount = raidPhysicalVolume.DeviceSize;
                                if (raidVolumeGroup.SuperblockFormat != RaidSuperblockFormat.Ddf
                                    && raidVolumeGroup.SuperblockFormat != RaidSuperblockFormat.External)
                                {
                                    if (raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.Version_0_9
                                        || raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.Version_1_0)
                                    {
                                        raidPhysicalVolume.PhysicalExtentCount -= RaidMetadata.MetadataSectors;
                                    }
                                    else if (raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.Version_1_1
                                        || raidVolumeGroup.SuperblockFormat == RaidSuperblockFormat.Version_1_2)
                                    {
                                        raidPhysicalVolume.PhysicalExtentCount -= raidPhysicalVolume.PhysicalExtentStart;
                                    }
                                }

                                // Rejects a member whose extent would run past its partition. E.g.
                                // 2048 + 997952 = 1000000 passes, and one block more would fail.
                                if (raidPhysicalVolume.PhysicalExtentStart + raidPhysicalVolume.PhysicalExtentCount > raidPhysicalVolume.DeviceSize)
                                {
                                    throw new InvalidOperationException(
                                        $"Invalid physical volume '{raidPhysicalVolume.Device}' parameters: PhysicalExtentStart + PhysicalExtentCount > DeviceSize");
                                }

                                raidVolumeGroup.PhysicalVolumes.Add(raidPhysicalVolume);
                            }
                            break;
                        }
                    }

                    // An active array must have matched a personality; an inactive one may stay
                    // None.
                    if (raidVolumeGroup.Active && raidVolumeGroup.LogicalVolume.Type == RaidLogicalVolumeType.None)
                    {
                        throw new InvalidOperationException("Failed to determine raid type.");
                    }

                    // Geometry is read only for active linear, raid0, raid4/5/6 and raid10 arrays,
                    // from the blocks row after the leading tokens 'N blocks super V'.
                    if (raidVolumeGroup.Active
                        && raidVolumeGroup.LogicalVolume.Type != RaidLogicalVolumeType.Mirror
                        && raidVolumeGroup.LogicalVolume.Type != RaidLogicalVolumeType.Multipath
                        && raidVolumeGroup.LogicalVolume.Type != RaidLogicalVolumeType.ContainerDdf)
                    {
                        // E.g. '1953260544 blocks super 1.2 level 5, 512k chunk, algorithm 2 [3/3]
                        // [UUU]' has 'level' at token 4 and '5,' at token 5, which gives Level 5.
                        int lvParameterIndex = 4;
                        if (lvParameterIndex + 1 < mdstatBlocksRowParameters.Count()
                            && mdstatBlocksRowParameters[lvParameterIndex] == "level")
                        {
                            source = mdstatBlocksRowParameters[lvParameterIndex + 1].TrimEnd(',');
                            raidVolumeGroup.Level = int.Parse(source);
                        }

                        // For raid4/5/6 the chunk size follows 'level X,', so it sits at token 6.
                        // Other types have it at token 4, e.g. '512k chunks' for raid0 or '0k
                        // rounding' for linear.
                        lvParameterIndex = (raidVolumeGroup.LogicalVolume.Type == RaidLogicalVolumeType.Raid4
                            || raidVolumeGroup.LogicalVolume.Type == RaidLogicalVolumeType.Raid5
                            || raidVolumeGroup.LogicalVolume.Type == RaidLogicalVolumeType.Raid6)
                            ? 6 : 4;

                        // The size token is accepted only if the next token is 'rounding' or
                        // starts with 'chunk', which covers both 'chunk,' and 'chunks'.
                        if (lvParameterIndex + 1 < mdstatBlocksRowParameters.Length
                            && (mdstatBlocksRowParameters[lvParameterIndex + 1] == "rounding"
                                || mdstatBlocksRowParameters[lvParameterIndex + 1].StartsWith("chunk", StringComparison.Ordinal)))
                        {
                            source = mdstatBlocksRowParameters[lvParameterIndex];
                            // GetUIntSizeValue turns '512k' into 524288; an unparsable value gives
                            // 0.
                            raidVolumeGroup.ChunkSize = GetUIntSizeValue(source);
                            lvParameterIndex += 2;

                            // After the size pair comes either 'algorithm N' (raid4/5/6, e.g.
                            // Algorithm 2) or, for raid10, 'N near-copies'. The raid10 form stores
                            // N as Algorithm and the copies word as Layout, e.g. Algorithm 2 and
                            // Layout 'near-copies'.
                            if (lvParameterIndex + 1 < mdstatBlocksRowParameters.Count())
                            {
                                if (mdstatBlocksRowParameters[lvParameterIndex] == "algorithm")
                                {
                                    raidVolumeGroup.Algorithm = int.Parse(mdstatBlocksRowParameters[lvParameterIndex + 1]);
                                }

                                if (mdstatBlocksRowParameters[lvParameterIndex + 1].EndsWith(
                                    "copies", StringComparison.Ordinal))
                                {
                                    raidVolumeGroup.Algorithm = int.Parse(mdstatBlocksRowParameters[lvParameterIndex]);
                                    raidVolumeGroup.Layout = mdstatBlocksRowParameters[lvParameterIndex + 1];
                                }
                            }
                        }
                        else if (raidVolumeGroup.LogicalVolume.Type != RaidLogicalVolumeType.Raid10)
                        {
                            // RAID 10 has no stripes, it distributes sectors contiguously
                            throw new InvalidOperationException(
                                $"Failed to determinate rounding/chunks for the RAID '{raidVolumeGroup.Name}'.");
                        }
                    }

                    if (raidVolumeGroup.Active
                        && (raidVolumeGroup.LogicalVolume.Type == RaidLogicalVolumeType.Mirror
                        || raidVolumeGroup.LogicalVolume.Type == RaidLogicalVolumeType.Raid4
                        || raidVolumeGroup.LogicalVolume.Type == RaidLogicalVolumeType.Raid5
                        || raidVolumeGroup.LogicalVolume.Type == RaidLogicalVolumeType.Raid6))
                    {
                        // _mdstat[1] = "md20 : active raid1 sdd[1]"
                        // _mdstat[2] = "      314334208 blocks [2/1] [_U]"
                        int statusParameterIndex = mdstatBlocksRowParameters.Count() - 2;
                        // The status token is second from the end, e.g. '[2/1]' at index 4 of
                        // '314334208 blocks super 1.2 [2/1] [_U]'. An index below 4 or an
                        // unbracketed token is ignored.
                        if (statusParameterIndex >= 4
                            && mdstatBlocksRowParameters[statusParameterIndex].StartsWith("[", StringComparison.Ordinal)
                            && mdstatBlocksRowParameters[statusParameterIndex].EndsWith("]", StringComparison.Ordinal))
                        {
                            // '[2/1]' splits at the slash into 2 for UsedPhysicalVolumes and 1 for
                            // AvailablePhysicalVolumes. A token without a slash leaves the mdstat
                            // scan here, as the break below does.
                            int slash = mdstatBlocksRowParameters[statusParameterIndex].IndexOf('/');

                            if (slash == -1)
                            {
                                break;
                            }

                            source = mdstatBlocksRowParameters[statusParameterIndex].Substring(1, slash - 1);
                            raidVolumeGroup.UsedPhysicalVolumes = int.Parse(source);

                            source = mdstatBlocksRowParameters[statusParameterIndex].Substring(slash + 1).TrimEnd(']');
                            raidVolumeGroup.AvailablePhysicalVolumes = int.Parse(source);
                        }
                    }

                    // Only the first matching mdstat row is used.
                    break;
                }
            }

            // If no row matched, Active still holds the mdadm state, so an active array with no
            // mdstat row fails here.
            if (raidVolumeGroup.Active && raidVolumeGroup.PhysicalVolumes.Count() < 1)
            {
                throw new InvalidOperationException("Physical volumes count mismatch.");
            }

            return raidVolumeGroup;
        }

        /// <summary>
        /// Parses a size such as '512k', '4M' or '1G' with binary multipliers. The last character
        /// is always treated as the unit and dropped, e.g. '512k' parses 512 and multiplies it by
        /// 1024 to give 524288. Unparsable text returns 0, and an empty string makes Last() throw.
        /// </summary>
        public static uint GetUIntSizeValue(string sizeValue)
        {
            uint multiplier = 1;

            if (sizeValue.Last() == 'k' || sizeValue.Last() == 'K')
            {
                multiplier = 1024;
            }
            else
            {
                if (sizeValue.Last() == 'm' || sizeValue.Last() == 'M')
                {
                    multiplier = 1024 * 1024;
                }
                else
                {
                    if (sizeValue.Last() == 'g' || sizeValue.Last() == 'G')
                    {
                        multiplier = 1024 * 1024 * 1024;
                    }
                }
            }

            uint result = 0;
            if (!uint.TryParse(sizeValue.Substring(0, sizeValue.Count() - 1), out result))
            {
                return 0;
            }

            return result * multiplier;
        }

        /// <summary>
        /// Reverses GetUIntSizeValue for kilobyte values: 524288 gives '512K', and a value not
        /// divisible by 1024 gives an empty string.
        /// </summary>
        public static string GetStringSizeValue(uint sizeValue)
        {
            if (sizeValue % 1024 != 0)
            {
                return string.Empty;
            }

            return string.Format($"{sizeValue / 1024}K");
        }
    }
}
