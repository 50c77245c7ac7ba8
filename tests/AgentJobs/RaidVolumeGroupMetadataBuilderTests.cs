using System;
using Replay.Agent.Implementation.Raid;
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
    }
}
