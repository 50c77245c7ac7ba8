namespace Replay.Core.Contracts.VSphere
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Representation of a collection of virtual disk capacities.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "virtualDiskCapacities", Namespace = ManagementServiceSettings.ManagementServices)]
    public class VirtualDiskCapacitiesCollection : Collection<VirtualDiskCapacity>
    {
        /// <summary>
        /// Finds the element with the given ID.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <returns>An element from this collection with the given ID, null if not found.</returns>
        public VirtualDiskCapacity FindById(string id)
        {
            // Ids are matched case-insensitively and ordinally, so "Disk-A" and "disk-a" find the
            // same element; with duplicates the first in insertion order wins, and a null id only
            // matches an element whose Id is also null.
            return this.FirstOrDefault(o => string.Equals(o.Id, id, StringComparison.OrdinalIgnoreCase));
        }
    }
}
