/*
 * Serializable list of string pairs with a fixed data contract collection name and item name; the
 * list constructor wraps the given list rather than copying it, so changes show through both.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.CollectionDataContracts
{
    [Serializable]
    [CollectionDataContract(Name = "namedValueCollection", ItemName = "namedValue", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class NamedValueCollection : Collection<Tuple<string, string>>
    {
        public NamedValueCollection()
        {
        }

        public NamedValueCollection(IList<Tuple<string, string>> list)
            : base(list)
        {
        }
    }
}
