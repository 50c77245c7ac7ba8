/*
 * Serializable list of strings under the contract name o3EDeviceNameCollection; the list
 * constructor wraps the given list instead of copying it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [CollectionDataContract(Name = "o3EDeviceNameCollection", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]    
    public class O3ENameCollection : Collection<string>
    {
        public O3ENameCollection() { }
        public O3ENameCollection(IList<string> list) : base(list) { }
    }
}
