/*
 * Serializable list of Guids with a fixed data contract collection name and item name, so the
 * serialized element names do not follow the CLR type name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.CollectionDataContracts
{
    [Serializable]
    [CollectionDataContract(Name = "guidCollection", ItemName = "guid", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class GuidCollection : Collection<Guid>
    {
        public GuidCollection()
        {
        }

        public GuidCollection(IList<Guid> list)
            : base(list)
        {
        }
    }
}
