using System;
using System.IO;
using System.Linq;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Implementation.Storage;
using Replay.Common.Ioc;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    public class StorageMetadataLinuxTests
    {
        [Fact]
        public void TheRootFileSystemIsTheVolumeMountedAtRootWithItsFileSystemType()
        {
            using (var agent = new AgentDomain())
            {
                agent.Run(() =>
                {
                    var storage = Container.Current.Resolve<IStorageServiceFactory>().Create(true);
                    using (var metadata = storage.GetMetadata())
                    {
                        var atRoot = metadata.Volumes.Where(v => v.PrimaryMountPoint == "/").ToList();

                        // The root of /proc/self/mountinfo: "36 1 8:1 / / rw,relatime - ext4 /dev/sda1 rw".
                        var root = File.ReadAllLines("/proc/self/mountinfo").Select(l => l.Split(' ')).Last(f => f[4] == "/");
                        var fileSystemType = root[Array.IndexOf(root, "-") + 1];
                        if (Directory.Exists("/sys/dev/block/" + root[2]))
                        {
                            Assert.Equal(fileSystemType, Assert.Single(atRoot).FileSystem.ToString(), true);
                        }
                        else
                        {
                            // A root on no block device (an overlay, say) is no volume of the machine.
                            Assert.Empty(atRoot);
                        }
                    }
                });
            }
        }

        [Fact]
        public void AVolumeOpensForReadingOnlyWhenItsDeviceCanBeRead()
        {
            using (var agent = new AgentDomain())
            {
                agent.Run(() =>
                {
                    var storage = Container.Current.Resolve<IStorageServiceFactory>().Create(true);
                    using (var metadata = storage.GetMetadata(includeNonSnapableVolumes: true))
                    {
                        foreach (var volume in metadata.Volumes)
                        {
                            if (CanRead(volume.DeviceName))
                            {
                                using (var opened = storage.OpenVolume(volume.Name))
                                {
                                    Assert.NotNull(opened.Reader);
                                }
                            }
                            else
                            {
                                Assert.Throws<Win32ApiFailedException>(() => storage.OpenVolume(volume.Name));
                            }
                        }
                    }
                });
            }
        }

        private static bool CanRead(string device)
        {
            try
            {
                File.OpenRead(device).Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
