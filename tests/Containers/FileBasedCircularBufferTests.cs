using System.IO;
using Replay.Common.Containers.Implementation.Buffers;
using Xunit;

namespace Replay.Tests.Containers
{
    public class FileBasedCircularBufferTests
    {
        [Fact]
        public void ReleaseCallbackFiresOnlyWhenTheLastRetainIsReleased()
        {
            var released = 0;
            using (var buffer = new FileBasedCircularBuffer(() => released++, Path.GetTempFileName(), 64))
            {
                buffer.Retain();
                buffer.Retain();

                buffer.Release();
                Assert.Equal(0, released);

                buffer.Release();
                Assert.Equal(1, released);
            }
        }
    }
}
