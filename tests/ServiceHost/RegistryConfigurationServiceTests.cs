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
        private const string Serializing = "Replay.ServiceHost.Implementation.Configuration.Serializing.";

        // The serializer's components as the agent's configuration names them.
        private static readonly string[] Handlers =
        {
            "DateTimeHandler", "DomainObjectHandler", "DwordPrimitiveHandler", "GuidDictionaryHandler", "GuidHandler",
            "IntBasedEnumHandler", "ListHandler", "QwordHandler", "StringDictionaryHandler", "StringHandler",
            "TimeSpanHandler", "UintHandler", "UlongHandler", "UndefinedPrimitiveHandler", "UriHandler", "VersionHandler",
        };

        [Fact]
        public void InstallerPortIsTakenOnceForTheServiceHostAndTheBoundPortIsKeptAfter()
        {
            var key = @"SOFTWARE\RalriDor.Tests." + Guid.NewGuid().ToString("N");
            using (var container = Container.CreateNew())
            {
                var assembly = typeof(RegistryConfigurationService).Assembly;
                container.RegisterComponent(typeof(ITypeRetriever), assembly.GetType(Serializing + "TypeRetriever", true));
                container.RegisterComponent(typeof(ISerializingHandlersProvider), assembly.GetType(Serializing + "SerializingHandlersProvider", true));
                container.RegisterComponent(typeof(IRegistrySerializer), assembly.GetType(Serializing + "RegistrySerializer", true));
                foreach (var handler in Handlers)
                {
                    container.RegisterComponent(typeof(ISerializingHandler), assembly.GetType(Serializing + "TypeHandlers." + handler, true));
                }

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
