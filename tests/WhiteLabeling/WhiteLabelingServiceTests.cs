using System;
using System.IO;
using Replay.Common.WhiteLabeling.Contracts;
using Replay.Common.WhiteLabeling.Implementation;
using Xunit;

namespace Replay.Tests.WhiteLabeling
{
    // The file lies beside the program for the length of the test only; nothing runs beside it.
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class ProductInfoBesideTheProgram
    {
        public const string Name = "ProductInfo beside the program";
    }

    [Collection(ProductInfoBesideTheProgram.Name)]
    public class WhiteLabelingServiceTests
    {
        [Fact]
        public void NamesFromTheProductInfoFileBesideTheProgramOverrideTheDefaults()
        {
            var folder = Path.GetDirectoryName(new Uri(typeof(WhiteLabelingService).Assembly.CodeBase).LocalPath);
            var path = Path.Combine(folder, WhiteLabelStrings.ProductConfigurationFileName);
            File.WriteAllText(path, "<ProductInfo><AgentProductName>Guard Agent</AgentProductName><CompanyName>Example Works</CompanyName></ProductInfo>");
            try
            {
                var service = new WhiteLabelingService(new XmlConfigurationReader(), new WhiteLabelingConfigurationSearcher(), new WhiteLabelingInfoConverter());

                var info = service.WhiteLabelingInfo;

                Assert.Equal("Guard Agent", info.AgentProductName);
                Assert.Equal("Example Works", info.CompanyName);
                Assert.Equal(WhiteLabelStrings.CoreProductName, info.CoreProductName);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
