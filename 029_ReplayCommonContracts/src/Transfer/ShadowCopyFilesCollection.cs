/*
 * A data-contract list of shadow copy file strings, written as shadowCopyFile items. It can be
 * created empty or around an existing list of strings.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Transfer
{
    [CollectionDataContract(Name = "shadowCopyFiles",
                            ItemName = "shadowCopyFile",
                            Namespace = Namespaces.ApiProtocol2010_05)]
    public class ShadowCopyFilesCollection : Collection<string>
    {
        public ShadowCopyFilesCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt;(IList&lt;T&gt;) wraps the given list rather than copying it, so
        /// changes made through either one are visible in both.
        /// </summary>
        public ShadowCopyFilesCollection(IList<string> list) : base(list)
        {
        }
    }
}
