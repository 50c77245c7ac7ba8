using Replay.Common.Contracts.Cloud.WindowsAzure;

namespace Replay.Common.Contracts.Virtualization.Azure
{
	/// <summary>
	/// Windows Azure virtual machine location.
	/// </summary>
	public interface IWindowsAzureVirtualMachineLocation : IVirtualMachineLocation
	{
		/// <summary>
		/// Storage account name where virtual disks of target virtual machine are located.
		/// </summary>
		WindowsAzureFilesLocation DisksLocation { get; }
	}
}
