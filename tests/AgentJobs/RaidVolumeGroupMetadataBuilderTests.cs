using System;
using Replay.Agent.Implementation.Raid;
using Replay.Common.Contracts.Raid;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    public class RaidVolumeGroupMetadataBuilderTests
    {
        private static readonly string[] Mdstat =
        {
            "Personalities : [raid1]",
            "md0 : active raid1 sdc1[1] sdb1[0]",
            "      1046528 blocks super 1.2 [2/2] [UU]",
            "",
            "unused devices: <none>",
        };

        [Fact]
        public void ScanLinesWithoutAnArrayOfAnExistingMdDeviceAreRejected()
        {
            var builder = new RaidVolumeGroupMetadataBuilderFactory().Create();

            // Each line fails before the machine's devices are looked at.
            Assert.Throws<InvalidOperationException>(() => builder.BuildMetadata("ARRAY", Mdstat, null));
            Assert.Throws<InvalidOperationException>(() => builder.BuildMetadata("ARRAY /dev/null metadata=1.2 name=host1:0 UUID=3aa6c4b3:4bd6f2f1:7e1c3f65:0c9d8e2a", Mdstat, null));
            Assert.Throws<InvalidOperationException>(() => builder.BuildMetadata("ARRAY /dev/md-" + Guid.NewGuid().ToString("N") + " metadata=1.2 name=host1:0 UUID=3aa6c4b3:4bd6f2f1:7e1c3f65:0c9d8e2a", Mdstat, null));
        }

        /// <summary>
        /// A member's superblock area is given in sectors, as its start and size are: at its end
        /// for a 1.0 superblock, at its start for a 1.2 one.
        /// </summary>
        [Fact]
        public void TheMetadataAreasOfAMemberAreInItsSectors()
        {
            var metadata = new RaidMetadata();
            foreach (var format in new[] { RaidSuperblockFormat.Version_1_0, RaidSuperblockFormat.Version_1_2 })
            {
                var group = new RaidVolumeGroup { SuperblockFormat = format };
                group.PhysicalVolumes.Add(new RaidPhysicalVolume { PhysicalDiskNumber = 1, DeviceStart = 2048, DeviceSize = 204800 });
                metadata.VolumeGroups.Add(group);
            }

            var areas = new RaidPartitionMetadataHelper(new CachedMetadata(metadata)).GetRaidMetadataAreaLocationForDisk(1);

            Assert.Equal(new[] { Tuple.Create(204800UL, 2048UL), Tuple.Create(2048UL, 2048UL) }, areas);
        }

        private sealed class CachedMetadata : IRaidMetadataService
        {
            private readonly RaidMetadata _metadata;

            public CachedMetadata(RaidMetadata metadata)
            {
                _metadata = metadata;
            }

            public RaidMetadata GetMetadata()
            {
                return _metadata;
            }

            public RaidMetadata GetCachedMetadata()
            {
                return _metadata;
            }
        }
    }
}
