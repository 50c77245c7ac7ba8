namespace Cloud.Common.Contracts.DRaaSPlugin
{
    using System;

    /// <summary>
    /// The features supported by a DRaaS plug-in.
    /// </summary>
    [Flags]
    public enum DRaaSPluginFeatures
    {
        /// <summary>
        /// None of the extended plugin features are supported.
        /// </summary>
        None = 0,

        /// <summary>
        /// The plugin supports replicating to the DRaaS cloud.
        /// </summary>
        SupportsCloudReplication = 1,

        /// <summary>
        /// The plugin supports registering a new cloud SeedDrive with the cloud.
        /// </summary>
        SupportsCloudSeedDrive = 1 << 1,
    }
}
