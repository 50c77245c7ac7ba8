using System.IO;
using System.Linq;
using Replay.Common.Containers.Implementation.Collections;
using Xunit;

namespace Replay.Tests.Containers
{
    public class BitmapTests
    {
        [Fact]
        public void SavedExtentsAreLoadedBackAsTheSameRangesAndCounts()
        {
            var changed = new Bitmap(200);
            Set(changed, 0, 3);
            Set(changed, 4, 127);
            Set(changed, 199, 1);
            var stream = new MemoryStream();
            changed.Save(stream);
            stream.Position = 0;

            var loaded = new Bitmap(0);
            loaded.Load(stream);

            Assert.Equal(200UL, loaded.Count);
            Assert.Equal(new[] { (0UL, 3UL), (4UL, 127UL), (199UL, 1UL) }, loaded.GetExtents(0).Select(e => (e.Index, e.Length)));
            Assert.Equal(131UL, loaded.CountSetBits());
            Assert.Equal(0UL, loaded.GetFirstSetBit());
            Assert.Equal(ulong.MaxValue, new Bitmap(200).GetFirstSetBit());
        }

        [Fact]
        public void MergeWithALargerBitmapGrowsAndKeepsTheBitsOfBoth()
        {
            var merged = new Bitmap(64);
            Set(merged, 1, 2);
            var other = new Bitmap(130);
            Set(other, 2, 1);
            Set(other, 129, 1);

            merged.MergeWithDifferentCapacity(other);

            Assert.Equal(130UL, merged.Count);
            Assert.Equal(new[] { (1UL, 2UL), (129UL, 1UL) }, merged.GetExtents(0).Select(e => (e.Index, e.Length)));
        }

        [Fact]
        public void TranslatingUnitsCoversEveryTouchedTargetUnitAndFlooringDropsUnalignedExtents()
        {
            var sectors = new Bitmap(64, 512);
            Set(sectors, 12, 20);

            var blocks = sectors.TranslateUnits(512, 4096);
            var wholeBlocks = sectors.FloorTranslateUnits(512, 4096);

            Assert.Equal(8UL, blocks.Count);
            Assert.Equal(new[] { (1UL, 3UL) }, blocks.GetExtents(0).Select(e => (e.Index, e.Length)));
            Assert.Empty(wholeBlocks.GetExtents(0));
        }

        private static void Set(Bitmap bitmap, ulong index, ulong count)
        {
            for (var i = index; i < index + count; i++)
            {
                bitmap.SetAt(i, true);
            }
        }
    }
}
