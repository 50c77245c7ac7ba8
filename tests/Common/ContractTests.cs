using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Cloud.DRaaS.Common.Contracts.VFS;
using Replay.Common.Contracts.Appliance.Virtual.StorageLocations;
using Replay.Common.Contracts.Cloud.WindowsAzure;
using Replay.Common.Contracts.Diagnostics;
using Xunit;

namespace Replay.Tests.Common
{
    public class ContractTests
    {
        [Fact]
        public void LocationsThatAreEqualAreFoundInAHashSet()
        {
            var account = Guid.NewGuid();
            var files = new WindowsAzureFilesLocation { ContainerName = "vhds", FolderName = "a", CloudAccountId = account, StorageAccountName = "one" };
            var sameFiles = new WindowsAzureFilesLocation { ContainerName = "vhds", FolderName = "a", CloudAccountId = account, StorageAccountName = "two" };
            var id = Guid.NewGuid();
            var store = new HyperVApplianceStorageLocation { Id = id, FriendlyName = "Store", FolderPath = @"D:\VMs" };
            var sameStore = new HyperVApplianceStorageLocation { Id = id, FriendlyName = "Store", FolderPath = @"D:\VMs" };

            Assert.Equal(files, sameFiles);
            Assert.Contains(sameFiles, new HashSet<WindowsAzureFilesLocation> { files });
            Assert.Contains(sameStore, new HashSet<VirtualApplianceStorageLocationBase> { store });
            Assert.NotEqual(new HyperVApplianceStorageLocation { FolderPath = @"D:\A" }, new HyperVApplianceStorageLocation { FolderPath = @"D:\B" });
        }

        [Fact]
        public void ADataContractWithAnArrayMemberIsReadBack()
        {
            var serializer = new CustomXmlSerializer();
            var info = new FileDirectoriesInfo { RootDirectoryPath = "/", Directories = new[] { new VfsDirectory { Path = "/a" } } };
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text))
            {
                serializer.SerializeDataContract(writer, info, typeof(FileDirectoriesInfo));
            }

            using (var reader = XmlReader.Create(new StringReader(text.ToString())))
            {
                Assert.Equal("/a", serializer.DeserializeDataContract<FileDirectoriesInfo>(reader).Directories.Single().Path);
            }
        }
    }
}
