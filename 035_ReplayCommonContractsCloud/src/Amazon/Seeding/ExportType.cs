/*
 * Export job kinds, each tagged with its manifest string value.
 */
namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
	public enum ExportType
	{
		[ManifestValue("return")]
		Return,

		[ManifestValue("permanent")]
		Permanent, 
		
		[ManifestValue("temporary")]
		Temporary		
	}
}
