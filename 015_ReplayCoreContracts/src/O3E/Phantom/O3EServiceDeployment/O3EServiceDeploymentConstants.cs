using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// This class contains constants used in O3E Server deployment
    /// </summary>
    public static class O3EServiceDeploymentConstants
    {
        #region Fields

        /// <summary>
        /// The key used for checking if perfomance checks should be skipped before O3E Server deployment.
        /// </summary>
        public const string SkipPerformanceChecksKey = "SkipO3EPerfChecks";

        /// <summary>
        /// Minimal number of processor cores required for O3E Server installation.
        /// </summary>
        public const uint MinimumRequiredProcessorCores = 4u;

        /// <summary>
        /// Minimal amount of RAM required for O3E Server installation.
        /// </summary>
        public const ulong MinimumRequiredAmountOfRamInBytes = 16UL*1024*1024*1024; // 16 Gb

        /// <summary>
        /// Two copies of the current platform's separator, for example "\\" on Windows.
        /// </summary>
        public static readonly string DoubledDirectorySeparatorChar =
            new string(Path.DirectorySeparatorChar, 2);

        /// <summary>
        /// Minimal free space on destination repository required for successful
        /// O3E Server installation.
        /// </summary>
        public const ulong MinimalDedupeStoreVolumeFreeSpace = 500UL*1024*1024*1024; // 500 Gb

        /// <summary>
        /// Minimal free space on destination dictionary volume required for successful
        /// O3E Server installation.
        /// </summary>
        public const ulong MinimalDictionaryVolumeFreeSpace = 130UL*1024*1024*1024; // 130 Gb

        /// <summary>
        /// Minimal free space on destination O3E Server installation volume required for successful
        /// O3E Server installation.
        /// </summary>
        public const ulong MinimalInstallationVolumeFreeSpace = 100UL*1024*1024; // 100 Mb

        /// <summary>
        /// The O3E server package name
        /// </summary>
        public const string O3EServerPackageName = "storage-server";

        /// <summary>
        /// New Session Timeout for ssh4net
        /// </summary>
        public const int SshSessionTimeout = 2*60*1000; // 2 min

        /// <summary>
        /// When successful command returns zero exit code.
        /// </summary>
        public const int ErrorSuccess = 0;

        /// <summary>
        /// Command line which checks the status of the Linux O3E Server Service on host
        /// </summary>
        public static readonly string CheckServiceStatusCommand = string.Format(CultureInfo.InvariantCulture, "/etc/init.d/{0} status", "ocards");

        /// <summary>
        /// The o 3 e installer name
        /// </summary>
        public const string O3EInstallerNameWindows = "Storage-Server.msi";

        // This name is exact equal to name placed on share folder on O3E installer host.
        /// <summary>
        /// Name of share with Storage Server installers.
        /// </summary>
        public const string ShareName = "installers";

        /// <summary>
        /// The testtools share name
        /// </summary>
        public const string TestToolsShareName = "TestTools";

        /// <summary>
        /// The privileges check tool name
        /// </summary>
        public const string PrivilegesCheckToolName = "cadm.exe";

        /// <summary>
        /// The minimal allowed sequential iops for drive.
        /// </summary>
        public const int O3EMinSequentialIopsForRepositoryDrive = 2000;

        /// <summary>
        /// The minimal allowed random iops for drive.
        /// </summary>
        public const int O3EMinRandomIopsForRepositoryDrive = 850;

        /// <summary>
        /// The o3e linux sequential command line 
        /// </summary>
        public const string FioSequentialCommandLineLinux = "{0} " +
                                                 "--randrepeat=1 --ioengine=libaio --direct=1 --gtod_reduce=1 " +
                                                 "--name=test --filename={1} " +
                                                 "--bs=4k --iodepth=256 --size=5G --readwrite=write " +
                                                 "--ramp_time=4 --runtime=60 --time_based --thread --output-format=json " +
                                                 "| python -c " +
                                                 "\"import sys, json; exit(0) if int(json.load(sys.stdin)['jobs'][0]['write']['iops']) > {2} else exit(1)\"";

        /// <summary>
        /// The o3e linux random command line
        /// </summary>
        public const string FioRandomCommandLineLinux = "{0} " +
                                                            "--randrepeat=1 --ioengine=libaio --direct=1 --gtod_reduce=1 " +
                                                            "--name=test --filename={1} " +
                                                            "--bs=4k --iodepth=256 --size=5G --readwrite=randwrite " +
                                                            "--ramp_time=4 --runtime=60 --time_based --thread --output-format=json " +
                                                            "| python -c " +
                                                            "\"import sys, json; exit(0) if int(json.load(sys.stdin)['jobs'][0]['write']['iops']) > {2} else exit(1)\"";
        
        /// <summary>
        /// The o3e windows sequential command line
        /// </summary>
        /// <remarks>
        /// Fio json output has following format:
        /// "write" : {
    ///  "io_bytes" : 5368709120,
    ///  "bw" : 115075,
    ///  "iops" : 28768,
    /// Cat output has a single line with terminator '\n' at the end,
    /// we need this part of the line: "write" : {\n "io_bytes" : 5368709120,\n "bw" : 115075,\n "iops" : 28768,"
    /// so we select from beginning to character ','
    /// we need end Matches operator, but if we will use it when while writing output to file, then it will include the escape characters ("...")
    /// so we use pipe. Then we select value from matched pattern, which is the third element of groups collection.
        /// </remarks>
        public const string FioSequentialCommandLineWindows = " & \\\"{0}\\\" " +
                                                 "--randrepeat=1 --ioengine=windowsaio --direct=1 --gtod_reduce=1 " +
                                                 "--name=test --filename=testFile " +
                                                 "--bs=4k --iodepth=256 --size=5G --readwrite=write " +
                                                 "--ramp_time=4 --runtime=60 --time_based --thread --output-format=json > result ; " +
                                                 "$res=[int][regex]::Match((cat result), \\\"write. : .*?.iops. : ([0-9]+)\\\").Captures.Groups[1].Value ; " +
                                                 "echo $res > res ; " +
                                                 "if ($res -lt {1}) {{ exit 1 }}";

        /// <summary>
        /// The o3e windows random command line
        /// </summary>
        public const string FioRandomCommandLineWindows = " & \\\"{0}\\\" " +
                                                          "--randrepeat=1 --ioengine=windowsaio --direct=1 --gtod_reduce=1 " +
                                                          "--name=test --filename=testFile " +
                                                          "--bs=4k --iodepth=256 --size=5G --readwrite=randwrite " +
                                                          "--ramp_time=4 --runtime=60 --time_based --thread --output-format=json > result ; " +
                                                          "$res=[int][regex]::Match((cat result), \\\"write. : .*?.iops. : ([0-9]+)\\\").Captures.Groups[1].Value ; " +
                                                          "echo $res > res ; " +
                                                          "if ($res -lt {1}) {{ exit 1 }}";

        /// <summary>
        /// The fio exe file name
        /// </summary>
        public const string FioBinaryName = "fio.exe";

        /// <summary>
        /// The fio test file name
        /// </summary>
        public const string FioTestFileName = "testFile";

        /// <summary>
        /// The fio name used in linux
        /// </summary>
        public const string FioName = "fio";

        /// <summary>
        /// The o3e installation path mask.
        /// </summary>
        public const string InstallersFolderWindows = @"Installers\StorageServer\Windows";

        /// <summary>
        /// Name of the windows directory env variable.
        /// </summary>
        public const string WindowsDirectoryEnvironmentVariable = "WINDIR";

        /// <summary>
        /// O3E Server volume installation parameter name.
        /// </summary>
        public const string O3EVolumePropertyName = "DELLRDASVC_VOLUME";

        /// <summary>
        /// Dictionary path installation parameter name.
        /// </summary>
        public const string DictionaryPathPropertyName = "R3_DICTIONARY_PATH";

        /// <summary>
        /// Journal path installation parameter name.
        /// </summary>
        public const string JournalsPathPropertyName = "R3_DISK_JOURNAL_PATH";

        /// <summary>
        /// Configure O3E Server installation name.
        /// </summary>
        public const string ProductUpgradeParameter = "PRODUCT_UPGRADE=\"1\"";

        /// <summary>
        /// Installation path installation parameter name.
        /// </summary>
        public const string InstallDirectoryPropertyName = "INSTALLDIR";

        /// <summary>
        /// Dictionary key length installation parameter name.
        /// </summary>
        public const string DictionaryLength = "KEY_LENGTH";

        /// <summary>
        /// Product code for O3E Server identification via WMI.
        /// </summary>
        public const string O3EServiceProductCode = "{D7279D7F-11E4-420F-A5EA-759B48B01D70}";

        /// <summary>
        /// Template WQL query for querying directories of the destination drive.
        /// </summary>
        public const string ChildDirectoriesQueryTemplate = @"select * from CIM_Directory where Drive='{0}' and Path='\\{1}'";

        /// <summary>
        /// Template WQL query for querying files of the destination drive.
        /// </summary>
        public const string ChildFilesQueryTemplate = @"select * from CIM_DataFile  where Drive='{0}' and Path='\\{1}'";

        /// <summary>
        /// Template WQL query for querying O3E Server installation log files.
        /// </summary>
        public const string GetInstallationLogFileQueryTemplate = @"select * from CIM_DataFile where Name='{0}'";

        /// <summary>
        /// The Windows version root namespace
        /// </summary>
        public const string CimV2RootNamespace = @"\root\CIMV2";

        /// <summary>
        /// The default dictionary path format windows
        /// </summary>
        public const string DefaultDictionaryPathFormatWindows = @"{0}\ocaroot";

        /// <summary>
        /// The default dictionary path format linux
        /// </summary>
        public const string DefaultDictionaryPathFormatLinux = @"{0}/ocaroot/dict";

        /// <summary>
        /// The default journal path format windows
        /// </summary>
        public const string DefaultJournalPathFormatWindows = @"{0}\ocaroot\journals\journal";

        /// <summary>
        /// The default journal path format linux
        /// </summary>
        public const string DefaultJournalPathFormatLinux = @"{0}/ocaroot/journals/journal";

        /// <summary>
        /// The installation path linux
        /// </summary>
        public const string InstallationPathLinux = @"/usr/local/bin";

        /// <summary>
        /// The installers folder linux
        /// </summary>
        public const string InstallersFolderLinux = @"Installers\StorageServer\Linux";

        /// <summary>
        /// The config location linux
        /// </summary>
        public const string ConfigurationFile = "/etc/oca.cfg";

        /// <summary>
        /// The check suse release file present command
        /// </summary>
        public const string CheckSuseReleaseFilePresent = "ls /etc/SuSE-release*";

        /// <summary>
        /// The version property name
        /// </summary>
        public const string VersionPropertyName = "ProductVersion";

        /// <summary>
        /// The check redhat release file present
        /// </summary>
        public const string CheckRedHatReleaseFilePresent = "ls /etc/redhat-release*";
        /// <summary>
        /// A minimal command whose exit code only shows that shell commands run on the host.
        /// </summary>
        public const string CheckRootExists = "ls /";

        /// <summary>
        /// The temporary directory name format
        /// </summary>
        public const string TempDirectoryNameFormat = "{0}/.storage_server_installation_files";

        /// <summary>
        /// The mask of all Debian packages
        /// </summary>
        public const string AllDebianPackagesMask = "*.deb";
        /// <summary>
        /// Wildcard used to match every RPM package in a directory, as the Debian mask above does
        /// for .deb files.
        /// </summary>
        public const string AllRpmPackagesMask = "*.rpm";
        /// <summary>
        /// The start o3e service command
        /// </summary>
        public static readonly string StartO3EServiceCommand = string.Format(CultureInfo.InvariantCulture, "/etc/init.d/{0} start", "ocards");

        /// <summary>
        /// The configure server after install command
        /// </summary>
        public static readonly string ConfigureServerAfterInstallFormat = string.Format(CultureInfo.InvariantCulture, @"/usr/local/bin/{0} {1}","ocafsdconfigure", "-d {0} -k {1} -j {2} -u {3} -f -r");

        /// <summary>
        /// The packages to remove on RPM based systems.
        /// </summary>
        public static readonly string[] PackagesToRemoveOnRpmBasedSystems =
        {
            O3EServerPackageName,
            "oca-sqlite",
            "oca-libs"
        };

        /// <summary>
        /// The packages to install on o3e on SUSE.
        /// </summary>
        public static readonly string[] PackagesToInstallSuse =
        {
            "libreadline6.rpm",
            "oca-libs.rpm",
            "oca-sqlite.rpm",
            "storage-server-suse.rpm",
        };

        /// <summary>
        /// The packages to install o3e on CentOs 5
        /// </summary>
        public static readonly string[] PackagesToInstallCentos5 =
        {
            "oca-libs.rpm",
            "oca-sqlite-el5.rpm",
            "storage-server-el.rpm",
        };

        /// <summary>
        /// The packages to install o3e on CentOs
        /// </summary>
        public static readonly string[] PackagesToInstallCentos =
        {
            "oca-libs.rpm",
            "oca-sqlite.rpm",
            "storage-server-el.rpm",
        };

        /// <summary>
        /// The packages to install
        /// </summary>
        public static readonly string[] PackagesToInstallDebian =
        {
            "oca-libs.deb",
            "oca-sqlite.deb",
            "storage-server-debian.deb",
        };

        #endregion
    }
}
