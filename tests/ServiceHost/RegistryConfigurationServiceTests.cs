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
        [Serializable]
        public class Kept
        {
            public string Name { get; set; }
        }

        [Fact]
        public void FailedCommitRestoresASettingItDeleted()
        {
            using (var agent = new AgentJobs.AgentDomain())
            {
                agent.Run(DeleteThenFailTheCommit);
            }
        }

        private static void DeleteThenFailTheCommit()
        {
            var key = @"SOFTWARE\RalriDor.Tests." + Guid.NewGuid().ToString("N");
            using (var container = Container.CreateNew())
            {
                var service = new RegistryConfigurationService(key, container.Resolve<IRegistrySerializer>());
                try
                {
                    service.WriteSingleSetting("kept", new Kept { Name = "stored" });
                    using (var writer = service.GetWriter())
                    {
                        writer.DeleteSetting("kept");
                        // A double is written with an Unknown value kind, which Mono's registry refuses.
                        writer.WriteSetting("ratio", 0.5);
                        Assert.ThrowsAny<Exception>(() => writer.CommitChanges());
                    }

                    Kept kept;
                    Assert.True(service.TryReadSingleSetting("kept", out kept));
                    Assert.Equal("stored", kept.Name);
                }
                finally
                {
                    Registry.LocalMachine.DeleteSubKeyTree(key, false);
                }
            }
        }

        [Fact]
        public void InstallerPortIsTakenOnceForTheServiceHostAndTheBoundPortIsKeptAfter()
        {
            // The container reads the serializer's components from the agent's configuration.
            using (var agent = new AgentJobs.AgentDomain())
            {
                agent.Run(TakeTheInstallerPortAndBindAnother);
            }
        }

        [Fact]
        public void AMissingStringSettingReadsAsNull()
        {
            using (var agent = new AgentJobs.AgentDomain())
            {
                agent.Run(ReadMissingStrings);
            }
        }

        private static void ReadMissingStrings()
        {
            using (var container = Container.CreateNew())
            {
                var service = new RegistryConfigurationService(@"SOFTWARE\RalriDor.Tests." + Guid.NewGuid().ToString("N"), container.Resolve<IRegistrySerializer>());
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

        public enum WideFlags : long
        {
            High = 1L << 40,
        }

        [Fact]
        public void LongBasedEnumOutsideTheIntRangeIsStoredAndReadBack()
        {
            using (var agent = new AgentJobs.AgentDomain())
            {
                agent.Run(StoreAndReadWideFlags);
            }
        }

        private static void StoreAndReadWideFlags()
        {
            var key = @"SOFTWARE\RalriDor.Tests." + Guid.NewGuid().ToString("N");
            using (var container = Container.CreateNew())
            {
                var serializer = container.Resolve<IRegistrySerializer>();
                try
                {
                    using (var settings = Registry.LocalMachine.CreateSubKey(key))
                    {
                        serializer.Serialize(WideFlags.High, settings, "Flags");
                        Assert.Equal(WideFlags.High, serializer.Deserialize(typeof(WideFlags), settings, "Flags"));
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
