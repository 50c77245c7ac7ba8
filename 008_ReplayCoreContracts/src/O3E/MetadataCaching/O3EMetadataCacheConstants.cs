/*
 * Database group names for two metadata caches. As const strings, they are compiled into the
 * callers that use them.
 */
namespace Replay.Core.Contracts.O3E.MetadataCaching
{
	public static class O3EMetadataCacheConstants
	{
		public const string O3EDRMetadataCacheDatabaseGroup = "O3EMetadataCache";
		public const string O3EPhantomMetadataCacheDatabaseGroup = "R3PhantomMetadataCache";

	}
}
