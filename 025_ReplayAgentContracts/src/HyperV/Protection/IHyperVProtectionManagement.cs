using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Agent.Contracts.HyperV.Protection.VolumeInfo;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Agent.Contracts.HyperV.Protection
{
	/// <summary>
	/// WCF contract interface implemented by a class which implements the management interface on top of the HyperV protection service.
	/// </summary>
	[ServiceContract(Namespace = Namespaces.ContractInterfacesNamespace)]
	[ManagementService("hypervFileProtection/")]
	[Description("WCF contract interface implemented by a class which implements the management interface on top of the HyperV protection service.")]
	public interface IHyperVProtectionManagement
	{
		/// <summary>
		/// This is a WCF service handler for protecting one or more volumes.
		/// </summary>
		/// <param name="request">encapsulates the required parameters</param>
		/// <returns>the names of the volumes that are being protected</returns>
		[FaultContract(typeof (ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "protectVirtualMachineVolumes")]
		[Description("Protects one or more volumes on the agent")]
		ProtectedVolumesCollection ProtectVirtualMachineVolumes(VolumesProtectionRequest request);

		/// <summary>
		/// Gets information about volumes
		/// </summary>
		/// <param name="request">
		/// The request.
		/// </param>
		/// <returns>
		/// The <see cref="VirtualMachineVolumesCollection"/>.
		/// </returns>
		[FaultContract(typeof (ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "virtualMachineVolumesInformation")]
		[Description("Gets details about provided virtual machine volumes")]
		VirtualMachineVolumesCollection GetVirtualMachineVolumesInformation(VolumesInformationRequest request);

		/// <summary>
		/// This is a REST service handler for protecting a file on the agent
		/// </summary>
		/// <returns>file id info object. Contains unique file identifier.</returns>
		[FaultContract(typeof (ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "protectFile/{path}/")]
		[Description("Protects a file on the agent, delete existing bitmap of changed blocks, if any")]
		FileIdInfo ProtectFile(string path);

		/// <summary>
		/// REST handler for re-registering a file that is already protected, returning its file id
		/// info with the unique file identifier. It differs from ProtectFile only in what happens
		/// to the bitmap of changed blocks. ProtectFile deletes any existing bitmap, which discards
		/// the record of blocks changed so far. This call keeps the bitmap, so changes recorded
		/// before the call still count toward the next transfer. Choose between the two on purpose:
		/// calling ProtectFile where this one was meant loses tracked changes, and calling this one
		/// where a fresh start was meant carries old change data forward. The path is bound from a
		/// single URI template segment, so the caller has to escape it. Unescaped separators inside
		/// the path break the template match and the request is not routed to this handler. Like
		/// the other handlers on this contract, failures are reported as a ServerError fault.
		/// </summary>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "updateProtectedFile/{path}/")]
		[Description("Update Protected file on the agent, keep existing bitmap of changed blocks")]
		FileIdInfo UpdateProtectedFile(string path);

		/// <summary>
		/// This WCF service handler ask agent to unprotect volumes.
		/// </summary>
		/// <param name="request">encapsulates the required parameters</param>
		[FaultContract(typeof (ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "unprotect")]
		[Description("Unprotect volumes files on the agent")]
		void UnprotectVirtualMachineVolumes(VolumesUnprotectRequest request);

		/// <summary>
		/// This WCF service handler asks agent to pause files protection
		/// </summary>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "pauseProtection")]
		[Description("Pause volumes files protection on the agent")]
		void PauseVolumesFilesProtection(VolumeFilesCollection volumeFiles);

		/// <summary>
		/// This WCF service handler asks agent to resume files protection if any
		/// </summary>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "resumeProtection")]
		[Description("Resume volumes files protection on the agent")]
		void ResumeVolumesFilesProtection(VolumeFilesCollection volumeFiles);

		/// <summary>
		/// This WCF service handler ask agent to shutdown virtual machine.
		/// </summary>
		[FaultContract(typeof (ServerError))]
		[WebGet(UriTemplate = "{machineId}/shutdown")]
		[Description("Shutdown specified Hyper-V virtual machine")]
		HyperVVirtualMachineShutdownResponse ShutdownVirtualMachine(string machineId);

		/// <summary>
		/// This REST service handler ask agent to power on virtual machine.
		/// </summary>
		[FaultContract(typeof (ServerError))]
		[WebGet(UriTemplate = "{machineId}/poweron")]
		[Description("Power On specified Hyper-V virtual machine")]
		void PowerOnVirtualMachine(string machineId);

		/// <summary>
		/// This WCF service handler ask agent to uprotect files.
		/// </summary>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "unprotectVolumeFiles")]
		[Description("Unprotect files on the agent")]
		void UnprotectVolumeFiles(VolumeFilesCollection volumeFiles);

		/// <summary>
		/// This WCF service handler ask agent to check if files are protected.
		/// </summary>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "verifyVolumeFilesProtected")]
		[Description("Check if files are under protection, protect file if needed")]
		void VerifyVolumeFilesProtected(VolumeFilesCollection volumeFiles);
	}
}
