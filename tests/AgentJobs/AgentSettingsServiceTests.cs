using System;
using Replay.Agent.Contracts.Settings;
using Replay.Common.Ioc;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    public class AgentSettingsServiceTests
    {
        [Fact]
        public void DefaultsAreReadOnFirstUseAndAWrittenSettingIsReadBackAfterARestart()
        {
            using (var agent = new AgentDomain())
            {
                agent.Run(() =>
                {
                    var service = Container.Current.Resolve<IAgentSettingsService>();
                    var settings = service.ReadConfiguration();
                    Assert.Equal(TimeSpan.FromMinutes(1), settings.ShutdownTimeout);
                    Assert.Equal(TimeSpan.FromMinutes(2), settings.RequestTimeOnServiceStart);
                    Assert.True(settings.DisablePerformanceLogging);
                    Assert.False(settings.DirtyShutdown);

                    settings.ShutdownTimeout = TimeSpan.FromMinutes(7);
                    settings.DirtyShutdown = true;
                    settings.BaseMountPath = "/mnt/recovery";
                    service.WriteConfiguration(settings);
                });

                using (var restarted = agent.Restart())
                {
                    restarted.Run(() =>
                    {
                        var settings = Container.Current.Resolve<IAgentSettingsService>().ReadConfiguration();
                        Assert.Equal(TimeSpan.FromMinutes(7), settings.ShutdownTimeout);
                        Assert.True(settings.DirtyShutdown);
                        Assert.Equal("/mnt/recovery", settings.BaseMountPath);
                        Assert.True(settings.DisablePerformanceLogging);
                    });
                }
            }
        }
    }
}
