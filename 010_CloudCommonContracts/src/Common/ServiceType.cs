namespace Cloud.Common.Contracts.Common
{
    /// <summary>
    /// Describes type of service in Azure Service Fabric.
    /// </summary>
    public enum ServiceType
    {
        /// <summary>
        /// None service.
        /// </summary>
        None = 0,
        /// <summary>
        /// Stateful service.
        /// </summary>
        Stateful = 1,
        /// <summary>
        /// Stateless service.
        /// </summary>
        Stateless = 2,
        /// <summary>
        /// Service that runs on every node.
        /// </summary>
        Node = 3,
        /// <summary>
        /// Service reached only from inside the cluster.
        /// </summary>
        Internal = 4,
    }
}
