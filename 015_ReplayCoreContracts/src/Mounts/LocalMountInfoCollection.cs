/*
 * Serializable list of LocalMountInfo with an extra constructor that wraps an existing list.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Mounts
{
    [CollectionDataContract(Name = "mounts")]
    public class LocalMountInfoCollection : System.Collections.ObjectModel.Collection<LocalMountInfo>
    {
        public LocalMountInfoCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt;(IList&lt;T&gt;) wraps source instead of copying it, so later changes
        /// to source show through. A null source throws ArgumentNullException.
        /// </summary>
        public LocalMountInfoCollection(IList<LocalMountInfo> source) : base(source)
        {
        }
    }
}
