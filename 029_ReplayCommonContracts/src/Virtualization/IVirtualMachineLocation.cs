using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Virtualization
{
	/// <summary>
	/// Defines properties required to create virtual machines.
	/// </summary>
	public interface IVirtualMachineLocation
	{
		/// <summary>
		/// Provider agnostic description of provider and type of target virtual machine.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Target virtual machine name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Localized display export process name.
		/// </summary>
		string DisplayExportTypeName { get; }
	}
}
