/*
 * Kinds of seed device, each tagged with the string used in manifests.
 */
namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
	public enum DeviceType
	{
		[ManifestValue("externalStorageDevice")]
		ExternalStorageDevice,

		[ManifestValue("usbFlashDrive")]
		UsbFlashDrive,

		[ManifestValue("sataDrive")]
		SataDrive
	}
}
