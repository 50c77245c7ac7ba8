using Replay.Common.Contracts.BootCdBuilder;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.ServiceHost.Contracts.Hosting;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Core.Contracts.Resources;
using WCFClientBase;

namespace Replay.Core.Contracts.BootCdBuilder
{
    /// <summary>
    /// This interface works with the bootable CD build process.
    /// Through this interface, validation of driver packages and verification of ISO parameters can be achieved.
    /// In addition, starting and retrieving the status of the ISO building is possible via this interface.
    /// </summary>
    [ServiceContract(Namespace = "http://backupvendor.example/management/api/2010/05")]
    [ManagementService("bootcdbuilder/")]
    [Description("This interface works with the bootable CD build process. Through this interface, validation of driver packages and verification of ISO parameters can be achieved. In addition, starting and retrieving the status of the ISO building is possible via this interface.")]
    public interface IBootCdBuilderManagement
    {
        /// <summary>
        /// Gets the default path were resulting ISO image will be put if output path was not specified explicitly.
        /// </summary>
        [WebGet(UriTemplate = "defaultOutputPath")]
        [FaultContract(typeof(ServerError))]
        [Description("Gets the default path were resulting ISO image will be put if output path was not specified explicitly.")]
        string GetDefaultOutputPath();

        /// <summary>
        /// Gets the path where UltraVNC executable files exist.
        /// </summary>
        [WebInvoke(UriTemplate = "ultraVncPath", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        [Description("Gets the path where UltraVNC executable files exist.")]
        string GetUltraVncExecutableFilePath(BootCdBuilderRequest request); 

        /// <summary>
        /// Performs validation of specified driver packages.
        /// </summary>
        [WebInvoke(UriTemplate = "validateDriverPackages", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        [Description("Performs validation of specified driver packages.")]
        DriverPackageValidationResponse ValidateDriverPackages(DriverPackageValidationRequest request);

        /// <summary>
        /// Verifies that PeImg support current Windows version.
        /// </summary>
        [WebInvoke(UriTemplate = "verifyPeimgSupportCurrentWindowsVersion", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        [Description("Verifies that PeImg support current Windows version.")]
        bool VerifyPeimgSupportCurrentWindowsVersion();

        /// <summary>
        /// Verifies that UltraVNC executable file of supported version exist.
        /// </summary>
        [WebInvoke(UriTemplate = "verifyUltraVncExecutableFile", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        [Description("Verifies that UltraVNC executable file of supported version exist.")]
        bool VerifyUltraVncExecutableFile(BootCdBuilderRequest request);

        /// <summary>
        /// Verifies that ISO parameters are built properly.
        /// </summary>
        [WebInvoke(UriTemplate = "verifyBuildingIsoParameters", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        [Description("Verifies that ISO parameters are built properly.")]
        void VerifyBuildingIsoParameters(BootCdBuilderParams bootCdBuilderParams);

        /// <summary>
        /// Starts new ISO image building task.
        /// </summary>
        [WebInvoke(UriTemplate = "start", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        [Description("Starts new ISO image building task.")]
        BackgroundJobInfo StartBuildingIso(BootCdBuilderRequest request);

        /// <summary>
        /// Gets information about ISO image building task
        /// </summary>
        [WebInvoke(UriTemplate = "trystart", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        [Description("Gets information about ISO image building task")]
        BackgroundJobInfo GetBuildingIsoJobInfo();

        /// <summary>
        /// Validates the network adapter configuration before building ISO
        /// </summary>
        [WebInvoke(UriTemplate = "verifyNetworkAdapterConfiguration", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        [Description("Validates the network adapter configuration before building ISO")]
        void VerifyNetworkAdapterConfiguration(BootCdBuilderRequest request);

        /// <summary>
        /// Detects Deployment Tools and WinPE ADK add-on installation on current machine
        /// </summary>
        [WebInvoke(UriTemplate = "detectAdk", Method = "POST")]
        [FaultContract(typeof(ServerError))]
        [Description("Detects Deployment Tools and WinPE ADK add-on installation on current machine")]
        AdkProductInfo DetectAdkInstallation();

        /// <summary>
        /// Gets the latest fully supported Windows PE version
        /// </summary>
        [WebGet(UriTemplate = "latestFullySupportedWinPeVersion")]
        [Description("Gets the latest fully supported Windows PE version")]
        [FaultContract(typeof(ServerError))]
        WinPeVersion LatestFullySupportedWinPeVersion();
    }
}
