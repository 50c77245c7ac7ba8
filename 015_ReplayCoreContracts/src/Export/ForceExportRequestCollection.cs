/*
 * A data-contract collection of force export requests. A new instance is either empty or wraps a
 * caller-supplied list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Collection of force export requests to be processed
    /// </summary>
    [CollectionDataContract(Name = "forceExportRequestCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("A set of force export requests to be used when it is required to start a number of exports at the same time")]
    public sealed class ForceExportRequestCollection : Collection<ForceExportRequest>
    {
        /// <summary>
        /// Starts empty over a fresh List, so the collection never shares storage with outside
        /// code.
        /// </summary>
        public ForceExportRequestCollection()
            : base(new List<ForceExportRequest>())
        {
        }

        /// <summary>
        /// Wraps items without copying them, so later edits to that list show in this collection; a
        /// null list throws ArgumentNullException.
        /// </summary>
        public ForceExportRequestCollection(IList<ForceExportRequest> items)
            : base(items)
        {
        }
    }
}
