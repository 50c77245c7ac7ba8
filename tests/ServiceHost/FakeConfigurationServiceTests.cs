using Replay.ServiceHost.Implementation.Configuration;
using Xunit;

namespace Replay.Tests.ServiceHost
{
    public class FakeConfigurationServiceTests
    {
        [Fact]
        public void AMissingStringSettingReadsAsNull()
        {
            var service = new FakeConfigurationService();
            using (var writer = service.GetWriter())
            {
                Assert.Null(writer.ReadSetting<string>("missing"));
            }

            using (var reader = service.GetReader())
            {
                Assert.Null(reader.ReadSetting<string>("missing"));
            }
        }
    }
}
