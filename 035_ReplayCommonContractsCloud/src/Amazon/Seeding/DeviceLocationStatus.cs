/*
 * Where a seeding device is; only Unknown lacks a manifest string.
 */
namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
	public enum DeviceLocationStatus
	{
		Unknown = -1,

		[ManifestValue("AtAWS")]
		AtAWS,

		[ManifestValue("NotReceived")]
		NotReceived,

		[ManifestValue("Returned")]
		Returned
	}
}
