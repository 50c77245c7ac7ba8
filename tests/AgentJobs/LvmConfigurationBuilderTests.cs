using System.Text;
using Replay.Agent.Implementation.LVM;
using Replay.Common.Contracts.Lvm;
using Xunit;

namespace Replay.Tests.AgentJobs
{
    public class LvmConfigurationBuilderTests
    {
        [Fact]
        public void SettingsAreTakenFromTheirOwnSectionsOfTheConfiguration()
        {
            var configuration = Build(@"# This is an example configuration file for the LVM2 system.
config {
	checks = 1
	profile_dir = ""/etc/lvm/profile""
}

devices {
	dir = ""/dev""
	scan = [ ""/dev"" ]
	filter = [ ""a|.*|"" ]
	obtain_device_list_from_udev = 1
}

allocation {
	maximise_cling = 1
}

backup {
	# Should we maintain a backup of the current metadata configuration ?
	backup = 1
	backup_dir = ""/etc/lvm/backup""
	archive = 1
	archive_dir = ""/etc/lvm/archive""
	retain_min = 10
}

shell {
	history_size = 100
}

global {
	umask = 077
	format = ""lvm1""
}

metadata {
	pvmetadatasize = 4096
}
");

            Assert.Equal("/dev", configuration.DevicesDirectory);
            Assert.True(configuration.MetadataBackup);
            Assert.Equal("/etc/lvm/backup", configuration.MetadataBackupDirectory);
            Assert.Equal(LvmFormat.Lvm1, configuration.Format);
            Assert.Equal(4096U, configuration.PvMetadataAreaSize);
        }

        [Fact]
        public void FormatAndMetadataAreaSizeDefaultAndBackupIsOnlyOnWhenSetToOne()
        {
            var configuration = Build("devices {\n\tdir = \"/dev\"\n}\nbackup {\n\tbackup = 2\n\tbackup_dir = \"/etc/lvm/backup\"\n}\n");

            Assert.Equal(LvmFormat.Lvm2, configuration.Format);
            Assert.Equal(255U, configuration.PvMetadataAreaSize);
            Assert.False(configuration.MetadataBackup);
        }

        // The builder as the agent's configuration reader gets it from its factory.
        private static LvmConfiguration Build(string text)
        {
            var builder = new LvmConfigurationBuilderFactory(new PhysicalVolumeGroupMetadataParserFactory()).Create();
            return builder.BuildConfiguration(Encoding.ASCII.GetBytes(text));
        }
    }
}
