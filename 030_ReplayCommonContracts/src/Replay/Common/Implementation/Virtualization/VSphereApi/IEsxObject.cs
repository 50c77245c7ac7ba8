using Replay.Common.Contracts.Virtualization.VSphereApi;

namespace Replay.Common.Implementation.Virtualization.VSphereApi
{
    /// <summary>
    /// Defines an ESX object.
    /// </summary>
    public static class EsxTypeName
    {
        /// <summary>
        /// This ESX object is a host.
        /// </summary>
        public const string HostSystem = "HostSystem";

        /// <summary>
        /// This ESX object is a datacenter.
        /// </summary>
        public const string Datacenter = "Datacenter";

        /// <summary>
        /// This ESX object is a datastore.
        /// </summary>
        public const string Datastore = "Datastore";

        /// <summary>
        /// This ESX object is a virtual machine.
        /// </summary>
        public const string VirtualMachine = "VirtualMachine";

        /// <summary>
        /// This ESX object is a resource pool.
        /// </summary>
        public const string ResourcePool = "ResourcePool";

        /// <summary>
        /// This ESX object is a compute resource.
        /// </summary>
        public const string ComputeResource = "ComputeResource";

        /// <summary>
        /// This ESX object is a cluster compute resource.
        /// </summary>
        public const string ClusterComputeResource = "ClusterComputeResource";

        /// <summary>
        /// This ESX object is a folder.
        /// </summary>
        public const string Folder = "Folder";

        /// <summary>
        /// This ESX object is a vCenter option manager.
        /// </summary>
        public const string OptionManager = "OptionManager";

        /// <summary>
        /// This ESX object is for a vApp.
        /// </summary>
        public const string VirtualApp = "VirtualApp";
    }

    /// <summary>
    /// A node in the vSphere inventory tree. EsxType holds one of the EsxTypeName strings, and
    /// ParentId links each node to its parent node's Id.
    /// </summary>
    public interface IEsxObject
    {
        /// <summary>
        /// Gets the id of the ESX item.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the id of the parent of this ESX item.
        /// </summary>
        string ParentId { get; }

        /// <summary>
        /// Gets the name of the ESX item.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the type of ESX object.
        /// </summary>
        string EsxType { get; }

        /// <summary>
        /// Gets the children items of this ESX item.
        /// </summary>
        /// <param name="viewKind">The inventory view kind.</param>
        /// <returns>A collection of ESX items.</returns>
        System.Collections.Generic.IEnumerable<IEsxObject> GetChildren( InventoryViewKind viewKind );

        /// <summary>
        /// Determines whether this ESX object is a child of the specified ESX object.
        /// </summary>
        /// <param name="esxObject">The ESX object to verify.</param>
        /// <returns>True if the specified ESX object is a child.</returns>
        bool IsDescendantOf( IEsxObject esxObject );
    }
}
