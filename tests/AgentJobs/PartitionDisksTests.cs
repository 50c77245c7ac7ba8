using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Replay.Agent.Contracts.Rollback;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Storage;
using Replay.Common.Implementation.Win32Api;
using Replay.Common.Ioc;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    [Collection(SnapshotTests.LoopVolumes)]
    public class PartitionDisksTests
    {
        [Fact]
        public void ReplacesTheDisksPartitionsAndAnswersTheNewVolumesBySource()
        {
            var image = Path.GetTempFileName();
            var disk = string.Empty;
            try
            {
                disk = SnapshotTests.Shell("truncate -s 64M " + image + " && losetup -f --show -P " + image);
                SnapshotTests.Shell("printf 'size=4MiB\\nsize=4MiB\\nsize=4MiB\\n' | sfdisk -q -X gpt " + disk);

                // Loop devices are hidden by the shipped configuration.
                using (var agent = new AgentDomain(new Dictionary<string, string> { { "unsupportedDevices", "ram, zram, sr, fd, nbd, sbd" } }))
                {
                    agent.SetData("disk", disk);
                    agent.Run(() =>
                    {
                        // The agent's components, with the storage service that the agent registers when it starts.
                        var container = Container.Current;
                        container.RegisterComponentInstance("storageService", typeof(IStorageService), container.Resolve<IStorageServiceFactory>().Create(true));
                        var path = (string)AppDomain.CurrentDomain.GetData("disk");
                        var number = (uint)container.Resolve<LinuxHardware>().Disks.Single(d => d.DevicePath == path).DriveNumber;
                        var request = new PartitionRequest();
                        request.PartitionsToCreate.Add(new CreatePartition { DiskNumber = number, Sequence = 1, StartingOffset = 1 << 20, Capacity = 16 << 20, IsActive = true, PartitionStyle = PartitionStyle.MBR, SourceVolumeId = "first" });
                        request.PartitionsToCreate.Add(new CreatePartition { DiskNumber = number, Sequence = 2, StartingOffset = 20 << 20, Capacity = 8 << 20, IsSwap = true, PartitionStyle = PartitionStyle.MBR, SourceVolumeId = "swap" });

                        var response = container.Resolve<IRollbackManagement>().PartitionDisks(request);

                        var partitions = container.Resolve<LinuxHardware>().Partitions;
                        Assert.Equal(
                            new[] { "first " + path + "p1", "swap " + path + "p2" },
                            response.NewPartitions.Select(p => p.SourceVolumeId + " " + partitions.Single(v => v.GuidName == p.TargetVolumeName).DevicePath));
                    });
                }

                var table = SnapshotTests.Shell("sfdisk -d " + disk);
                Assert.Contains("label: dos", table);
                Assert.Contains(disk + "p1 : start=        2048, size=       32768, type=83, bootable", table);
                Assert.Contains(disk + "p2 : start=       40960, size=       16384, type=82", table);
                Assert.DoesNotContain(disk + "p3", table);
                Assert.Contains("TYPE=\"swap\"", SnapshotTests.Shell("blkid " + disk + "p2"));
            }
            finally
            {
                if (disk.StartsWith("/dev/loop", StringComparison.Ordinal))
                {
                    SnapshotTests.Shell("losetup -d " + disk);
                }

                File.Delete(image);
            }
        }
    }
}
