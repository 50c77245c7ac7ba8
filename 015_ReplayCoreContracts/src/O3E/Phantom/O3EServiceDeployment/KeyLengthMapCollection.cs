/*
 * Serializable list of KeyLengthMap entries, written under the keyLengthMapping contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    [CollectionDataContract(Name = "keyLengthMapping",
        ItemName = "keyLengthMap",
        Namespace = "http://backupvendor.example/management/api/2010/05"
    ),
     Serializable]
    public class KeyLengthMapCollection : List<KeyLengthMap>
    {
        public KeyLengthMapCollection() { }
        /// <summary>
        /// List&lt;T&gt; copies the given items, so later changes to list do not reach this
        /// collection; a null list throws ArgumentNullException.
        /// </summary>
        public KeyLengthMapCollection(IList<KeyLengthMap> list) : base(list) { }
    }
}
