namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Names of the database groups that cache recovery point metadata.
    /// </summary>
    public static class DatabaseGroups
    {
        public const string O3EMetadataCache = "O3EMetadataCache";

        public const string R3PhantomMetadataCache = "R3PhantomMetadataCache";
    }
}
