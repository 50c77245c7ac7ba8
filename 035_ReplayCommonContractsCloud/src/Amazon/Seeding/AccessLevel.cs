/*
 * Access levels for seeded data; each member's manifest string is held in its ManifestValue
 * attribute.
 */
namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
	public enum AccessLevel
	{
		[ManifestValue("private")]
		Private,

		[ManifestValue("public-read")]
		PublicRead,

		[ManifestValue("public-read-write")]
		PublicReadWrite,

		[ManifestValue("authenticated-read")]
		AuthenticatedRead
	};
}
