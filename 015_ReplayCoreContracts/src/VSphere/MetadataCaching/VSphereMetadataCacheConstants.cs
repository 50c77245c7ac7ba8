namespace Replay.Core.Contracts.VSphere.MetadataCaching
{
    using System;

    /// <summary>
    /// Defines constants for the VSphere metadata cache service.
    /// </summary>
    public static class VSphereMetadataCacheConstants
    {
        /// <summary>
        /// Name of VSphere metadata cache database group.
        /// </summary>
        public const string VSphereMetadataCacheDatabaseGroup = "VSphereMetadataCache";

        /// <summary>
        /// Path of folder where database for metadata cache located
        /// </summary>
        public const string MetadataCacheDatabasePath = @"Databases\";

        /// <summary>
        /// Path to ProgramData
        /// </summary>
        public static readonly string ProgramDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
    }
}
