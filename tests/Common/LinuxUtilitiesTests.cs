using System;
using System.Linq;
using System.Threading.Tasks;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Contracts.Virtualization.Linux;
using Replay.Common.Implementation.Utilities;
using Xunit;

namespace Replay.Tests.Common
{
    public class LinuxUtilitiesTests
    {
        [Fact]
        public void OnlyWholeBlocksOfAFilesHolesAreTakenOutOfItsBitmap()
        {
            var bitmap = new Bitmap(4);
            bitmap.SetRange(0, 4, true);
            var holes = new LinuxFileExtents();
            holes.Extents.Add(new LinuxFileExtent { Offset = 8192, Length = 8192 });
            holes.Extents.Add(new LinuxFileExtent { Offset = 20000, Length = 1000 });

            LinuxUtilities.ExcludeExtentsFromBitmap(holes, bitmap);

            Assert.Equal(new[] { (0UL, 1UL), (2UL, 2UL) }, bitmap.GetExtents(0).Select(e => (e.Index, e.Length)));
        }

        [Fact]
        public void ACommandWritingMoreThanAPipeHoldsEndsWithItsOutputAndExitCode()
        {
            string output = null;
            string errors = null;
            var run = Task.Run(() => LinuxUtilities.ExecuteCommand("/bin/sh", "-c 'yes a | head -c 200000; yes b | head -c 200000 >&2; exit 3'", ref output, ref errors));

            Assert.True(run.Wait(TimeSpan.FromSeconds(60)), "the command did not end");
            Assert.Equal(3, run.Result);
            Assert.Equal(100000, output.Count(c => c == 'a'));
            Assert.Equal(100000, errors.Count(c => c == 'b'));
        }
    }
}
