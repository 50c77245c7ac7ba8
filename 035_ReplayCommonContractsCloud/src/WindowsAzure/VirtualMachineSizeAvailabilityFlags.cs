using System;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
	/// <summary>
	/// Contains an information if the provided Azure Virtual Machine (VM) size is available for the current subscription,
	/// <see cref="IAzureClientWrapper.GetAvailableVirtualMachineSizes" />.
	/// </summary>
	[Flags]
	public enum VirtualMachineSizeAvailabilityFlags
	{
		/// <summary>
		/// The virtual machine size may be used for <see cref="IVirtualMachine"/> creation in the current region and for current subscription without any restrictions.
		/// </summary>
		NoRestrictions = 0,

		/// <summary>
		/// The virtual machine does not support premium storage tier.
		/// </summary>
		NotRecommendedForPremiumStorage = 1,

		/// <summary>
		/// The virtual machine size has some restrictions, because not enough cores are available in current region.
		/// In order to use it ask Azure support to remove current restriction.
		/// </summary>
		NotEnoughCoresAvailable = 2,

		/// <summary>
		/// The virtual machine size is not available in the current region by some reason.
		/// </summary>
		NotAvailableForLocation = 4,

		/// <summary>
		/// The virtual machine size is not available in the current Cloud Service (that is the region).
		/// </summary>
		NotAvailableForCloudService = 8,

		/// <summary>
		/// The virtual machine size has some restrictions, due to unknown reasons.
		/// No additional information was found.
		/// </summary>
		NotAvailable = 16
	};
}
