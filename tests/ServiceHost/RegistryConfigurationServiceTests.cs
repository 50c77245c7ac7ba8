using System;
using Microsoft.Win32;
using Replay.Common.Ioc;
using Replay.ServiceHost.Implementation.Configuration;
using Replay.ServiceHost.Implementation.Configuration.Serializing;
using Replay.ServiceHost.Implementation.Hosting;
using Xunit;

namespace Replay.Tests.ServiceHost
{
    public class RegistryConfigurationServiceTests
    {
        [Fact]
        public void InstallerPortIsTakenOnceForTheServiceHostAndTheBoundPortIsKeptAfter()
        {
            // The container reads the serializer's components from the agent's configuration.
            using (var agent = new AgentJobs.AgentDomain())
            {
                agent.Run(TakeTheInstallerPortAndBindAnother);
            }
        }

        private static void TakeTheInstallerPortAndBindAnother()
        {
            var key = @"SOFTWARE\RalriDor.Tests." + Guid.NewGuid().ToString("N");
            using (var container = Container.CreateNew())
            {
                var serializer = container.Resolve<IRegistrySerializer>();
                try
                {
                    using (var parameters = Registry.LocalMachine.CreateSubKey(key + @"\InstallerParameters"))
                    {
                        parameters.SetValue("Port", 9123);
                    }

                    using (var host = new ServiceHostLinux(new RegistryConfigurationService(key, serializer, "LocalMachine"), null, "agent/", 100, null))
                    {
                        Assert.Equal(9123, host.Configuration.Port);
                        host.BindToPort(9124);
                    }

                    using (var restarted = new ServiceHostLinux(new RegistryConfigurationService(key, serializer, "LocalMachine"), null, "agent/", 100, null))
                    {
                        Assert.Equal(9124, restarted.Configuration.Port);
                    }

                    using (var parameters = Registry.LocalMachine.OpenSubKey(key + @"\InstallerParameters"))
                    {
                        Assert.Equal(1, parameters.GetValue("PortUsageFlag"));
                    }
                }
                finally
                {
                    Registry.LocalMachine.DeleteSubKeyTree(key, false);
                }
            }
        }
    }
}
