using System.Collections.Generic;
using System.IO;
using Replay.Common.Implementation.Utilities;
using Xunit;

namespace Replay.Tests.Common
{
    public class FstabManagementUtilityTests
    {
        [Fact]
        public void MountEntriesWrittenToATableAreReadBackInOrder()
        {
            var path = Path.GetTempFileName();
            try
            {
                var entries = new List<MntEntry>
                {
                    new MntEntry { fsName = "/dev/sda1", dir = "/", type = "ext4", opts = "defaults", frequency = 0, passno = 1 },
                    new MntEntry { fsName = "/dev/sdb1", dir = "/data", type = "xfs", opts = "noatime", frequency = 1, passno = 2 },
                };

                FstabManagementUtility.SetMountEntries(path, entries);
                var read = FstabManagementUtility.GetMountEntries(path);

                Assert.Equal(entries, read);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
