using System;
using System.IO;
using System.Text;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Storage.DiskLabel;
using Xunit;

namespace Replay.Tests.Storage
{
    public class DiskLabelFactoryTests
    {
        private const int Sector = 512;
        private const int Sectors = 128;

        [Fact]
        public void ProtectiveMbrWithGptHeadersIsReadAsGptWithBothPartitionTables()
        {
            var disk = new byte[Sectors * Sector];
            WriteMbrEntry(disk, 0xEE, 1, Sectors - 1);
            WriteGptHeader(disk, 1, Sectors - 1, 2);
            WriteGptHeader(disk, Sectors - 1, 1, Sectors - 33);
            WriteGptEntry(disk, 2 * Sector, 34, "root");
            WriteGptEntry(disk, (Sectors - 33) * Sector, 34, "root");

            var label = Assert.IsType<GptDiskLabel>(ReadLabel(disk));

            Assert.Equal(PartitionStyle.GPT, label.PartitionType);
            Assert.Equal(1UL, label.PrimaryGptHeader.MyLba);
            Assert.Equal((ulong)Sectors - 1, label.BackupGptHeader.MyLba);
            Assert.Equal(34UL, label.PrimaryPartitionTable[0].StartingLba);
            Assert.Equal("root", label.BackupPartitionTable[0].PartitionName);
        }

        [Fact]
        public void PlainMbrIsReadAsMbrAndASectorWithoutBootSignatureAsNoLabel()
        {
            var disk = new byte[Sectors * Sector];
            WriteMbrEntry(disk, 0x83, 2048, 4096);

            var label = Assert.IsType<MbrDiskLabel>(ReadLabel(disk));

            Assert.Equal(PartitionStyle.MBR, label.PartitionType);
            Assert.Equal(0x83, label.MasterBootRecord.PartitionTableEntry1.Type);
            Assert.Equal(2048U, label.MasterBootRecord.PartitionTableEntry1.StartSectorOffset);
            Assert.Null(ReadLabel(new byte[Sectors * Sector]));
        }

        private static IDiskLabel ReadLabel(byte[] disk)
        {
            var path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, disk);
                return new DiskLabelFactory(Sector).GetLabel(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // First partition entry at byte 446, boot signature 0x55 0xAA at 510.
        private static void WriteMbrEntry(byte[] disk, byte type, uint start, uint length)
        {
            disk[446 + 4] = type;
            BitConverter.GetBytes(start).CopyTo(disk, 446 + 8);
            BitConverter.GetBytes(length).CopyTo(disk, 446 + 12);
            disk[510] = 0x55;
            disk[511] = 0xAA;
        }

        // GPT header fields at their offsets in the header sector: 128 entries of 128 bytes.
        private static void WriteGptHeader(byte[] disk, long lba, long alternateLba, long entriesLba)
        {
            var at = (int)lba * Sector;
            Encoding.ASCII.GetBytes("EFI PART").CopyTo(disk, at);
            BitConverter.GetBytes(92U).CopyTo(disk, at + 12);
            BitConverter.GetBytes(lba).CopyTo(disk, at + 24);
            BitConverter.GetBytes(alternateLba).CopyTo(disk, at + 32);
            BitConverter.GetBytes(entriesLba).CopyTo(disk, at + 72);
            BitConverter.GetBytes(128U).CopyTo(disk, at + 80);
            BitConverter.GetBytes(128U).CopyTo(disk, at + 84);
        }

        private static void WriteGptEntry(byte[] disk, int at, long startingLba, string name)
        {
            Guid.NewGuid().ToByteArray().CopyTo(disk, at);
            BitConverter.GetBytes(startingLba).CopyTo(disk, at + 32);
            BitConverter.GetBytes(startingLba + 100).CopyTo(disk, at + 40);
            Encoding.Unicode.GetBytes(name).CopyTo(disk, at + 56);
        }
    }
}
