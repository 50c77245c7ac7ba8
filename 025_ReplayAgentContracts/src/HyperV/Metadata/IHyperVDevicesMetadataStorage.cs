using Replay.Common.Contracts.HyperV.Protection;

namespace Replay.Agent.Contracts.HyperV.Metadata
{
	/// <summary>
	/// Interface for accessing to the metadata of virtual devices
	/// </summary>
	public interface IHyperVDevicesMetadataStorage
	{
		/// <summary>
		/// Change the rct version number of the specified virtual device
		/// </summary>
		/// <param name="virtualDevice">an instance of the virtual device</param>
		/// <param name="newEpochNumber">epoch number that will be written</param>
		/// <param name="previousEpochNumber">previous epoch number that shoud be match</param>
		/// <param name="restoredEpochNumber">an epoch number that must be set in case delete RCT operation is required; it usually equals to a small number because the BootRestore driver requires a non-zero epoch version number; otherwise it can be assumed as the newest one and block the device by using it</param>
		void ChangeDriverMetadata(IVirtualDevice virtualDevice, uint? newEpochNumber, uint? previousEpochNumber, uint? restoredEpochNumber);

		/// <summary>
		/// Read metadata of the virtual device from the host rct
		/// </summary>
		/// <param name="virtualDevice">virtual device</param>
		/// <returns>an instance of metadata</returns>
		HyperVDeviceDriverMetadata ReadMetadata(IVirtualDevice virtualDevice);

		/// <summary>
		/// Write metadata to the host rct of the virtual device (virtualDevice.DevicesMetadataStorage will be used)
		/// </summary>
		/// <param name="virtualDevice">virtual device</param>
		/// <param name="metadata">metadata to write (will be written as is)</param>
		void WriteMetadata(IVirtualDevice virtualDevice, HyperVDeviceDriverMetadata metadata);

		/// <summary>
		/// Sets previous epoch (it can be useful after the RollbackNext command)
		/// </summary>
		/// <param name="virtualDevice">virtual device</param>
		/// <param name="previousEpochNumber">previous epoch number to set</param>
		void SetPreviousEpoch(IVirtualDevice virtualDevice, uint previousEpochNumber);

		/// <summary>
		/// Deletes driver metadata (RCT file)
		/// </summary>
		/// <param name="virtualDevice">virtual device</param>
		void DeleteMetadata(IVirtualDevice virtualDevice);
	}
}
