/*
 * Shipping speeds for a seed request, tagged with manifest strings.
 */
namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
	public enum ShippingServiceLevel
	{
		[ManifestValue("standard")]
		Standard,

		[ManifestValue("expeditedShipping")]
		ExpeditedShipping
	}
}
