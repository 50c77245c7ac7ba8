using System.IO;
using Replay.Agent.Contracts.Metadata;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Storage;
using Replay.Common.Ioc;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    public class AgentMetadataServiceTests
    {
        [Fact]
        public void TheCaptionNamesTheOperatingSystem()
        {
            using (var agent = new AgentDomain())
            {
                agent.Run(() =>
                {
                    // With the storage service that the agent registers when it starts.
                    var container = Container.Current;
                    container.RegisterComponentInstance("storageService", typeof(IStorageService), container.Resolve<IStorageServiceFactory>().Create(true));
                    var caption = container.Resolve<IAgentMetadataService>().GetCurrent(null).OSCaption;

                    // "Debian" on a machine whose /etc/os-release says NAME="Debian GNU/Linux".
                    Assert.False(string.IsNullOrEmpty(caption));
                    Assert.Contains(caption.Split(' ')[0], File.ReadAllText("/etc/os-release"));
                });
            }
        }
    }
}
