/*
 * Reads the first sector of a disk path and works out its label: an MbrDiskLabel, a GptDiskLabel
 * when the MBR holds a protective 0xEE entry, or null when the 0x55 0xAA signature is absent. For
 * GPT it reads the primary header from sector one and the backup header from the last sector, then
 * reads both partition tables and builds a GptDiskLabel from all four parts. Every read goes
 * through GetData. GetData runs dd as a probe first and then reads one block through a FileStream.
 * On a missing file, a failed probe or a read error it returns a zero-filled buffer instead of
 * throwing.
 */
using Replay.Common.Contracts.Exceptions;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Logging;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Replay.Common.Implementation.Storage.DiskLabel
{
    public class DiskLabelFactory
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Used both as the byte length of each single-sector read and as the multiplier that turns
        /// LBA numbers into byte offsets.
        /// </summary>
        private uint _sectorSize = 512;

        public DiskLabelFactory()
        {
        }

        public DiskLabelFactory(uint sectorSize)
        {
            this._sectorSize = sectorSize;
        }

        public IDiskLabel GetLabel(string diskPath)
        {
            return this.GetLabel(diskPath, this.GetMbrBytes(diskPath));
        }

        private IDiskLabel GetLabel(string diskPath, byte[] buffer)
        {
            if (MbrDiskLabel.IsValidMbr(buffer))
            {
                var mbrDisk = new MbrDiskLabel(buffer);
                if (GptDiskLabel.IsValidGpt(mbrDisk))
                {
                    GptHeader gptHeader = GptDiskLabel.ParseHeader(this.GetGptHeader(diskPath));
                    GptHeader backupHeader = GptDiskLabel.ParseHeader(this.GetBackupGptHeader(diskPath));
                    GptPartitionEntry[] table = GptDiskLabel.ParsePartitionTable(gptHeader.NumberOfPartitionEntries, gptHeader.SizeOfPartitionEntry, this.GetGptPartitionTable(diskPath, gptHeader));
                    GptPartitionEntry[] backupTable = GptDiskLabel.ParsePartitionTable(backupHeader.NumberOfPartitionEntries, backupHeader.SizeOfPartitionEntry, this.GetGptPartitionTable(diskPath, backupHeader));
                    
                    return new GptDiskLabel(mbrDisk.MasterBootRecord, gptHeader, backupHeader, table, backupTable);
                }
                else
                {
                    return mbrDisk;
                }
            }
            else
            {
                // Also reached when the disk path does not exist, because GetData then returns all
                // zeros and the signature check fails.
                return null;
            }
        }

        /// <summary>
        /// A negative index makes GetData seek from the end of the file, so this reads the last
        /// sector, where GPT keeps its backup header.
        /// </summary>
        private byte[] GetBackupGptHeader(string diskPath)
        {
            return GetData(diskPath, -1 * this._sectorSize, this._sectorSize);
        }

        private byte[] GetGptHeader(string diskPath)
        {
            return GetData(diskPath, this._sectorSize, this._sectorSize);
        }

        /// <summary>
        /// Works out where the header's table lives and reads exactly entry size times entry count
        /// bytes from there.
        /// </summary>
        private byte[] GetGptPartitionTable(string diskPath, GptHeader header)
        {
            ulong start = header.PartitionEntriesStartingLba * (ulong)_sectorSize;
            uint length = (header.SizeOfPartitionEntry * header.NumberOfPartitionEntries);

            long index = 0;
            // A table starting beyond LBA 2 is taken to be the backup table, stored directly
            // before the last sector. Example: 128 entries of 128 bytes give length 16384, so it
            // is read from 16384 + 512 = 16896 bytes before the end.
            if (header.PartitionEntriesStartingLba > 0x2)
            {
                index = (-1 * length) - _sectorSize;
            }
            else
            {
                // Primary table at its stated LBA, e.g. LBA 2 with 512-byte sectors starts at byte
                // 1024.
                index = (long)start;
            }

            return GetData(diskPath, index, length);
        }

        private byte[] GetMbrBytes(string diskPath)
        {
            return GetData(diskPath, index: 0, blockSize: this._sectorSize);
        }

        /// <summary>
        /// Always returns a buffer of blockSize bytes; anything not read stays zero.
        /// </summary>
        private static byte[] GetData(string diskPath, long index, uint blockSize)
        {
            byte[] buffer = new byte[blockSize];
            if (File.Exists(diskPath) == false)
            {
                return buffer;
            }

            string output = null;
            string err = null;

            // dd reads one block to /dev/null only as a probe; its exit code decides whether the
            // direct read below happens.
            string arguments = string.Format("if=\"{0}\" of=/dev/null bs={1} count=1", diskPath, blockSize);
            int exitCode = Replay.Common.Implementation.Utilities.LinuxUtilities.ExecuteCommand("dd", arguments, ref output, ref err, -1, false);
            switch (exitCode)
            {
                // Exit codes 0 and 127 both let the direct read go ahead.
                case 0:
                case 127:
                    try
                    {
                        using (FileStream reader = File.Open(diskPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            // Negative indexes count back from the end of the file; zero or
                            // positive ones count from the start.
                            SeekOrigin origin = (index < 0) ? SeekOrigin.End : SeekOrigin.Begin;
                            reader.Seek(index, origin);
                            // The byte count returned by Read is not checked, so a short read
                            // leaves the tail of the buffer zero.
                            reader.Read(buffer, 0, (int)blockSize);
                        }
                    }
                    catch (Exception exc)
                    {
                        _logger.DebugException(exc, "Failed to read DiskLabel data from disk '{0}'.", diskPath);
                    }

                    return buffer;

                // For any other exit code the disk is not read at all, and an all-zero buffer is
                // returned.
                default:
                    _logger.Debug(
                        "Failed to read DiskLabel data by dd from disk '{0}': exit code '{1}', error output '{2}'.",
                        diskPath,
                        exitCode,
                        err);

                    return buffer;
            }
        }
    }
}
