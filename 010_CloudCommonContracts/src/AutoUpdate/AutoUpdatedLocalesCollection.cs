/*
 * A list of locale strings that data contract serialization writes as a collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.AutoUpdate
{
    [CollectionDataContract]
    public class AutoUpdatedLocalesCollection : Collection<string>
    {
        public AutoUpdatedLocalesCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps this list without copying it, so later changes through either
        /// one are shared.
        /// </summary>
        public AutoUpdatedLocalesCollection(IList<string> list)
            : base(list)
        {
        }
    }
}
