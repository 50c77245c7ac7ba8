/*
 * Holds Processor entries serialized as "processors"; the item element name is taken from
 * Processor's contract.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Common.Contracts.Metadata.System
{
    [CollectionDataContract(Name = "processors", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ProcessorCollection : Collection<Processor>
    {

    }
}
