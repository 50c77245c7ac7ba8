/*
 * List element from IBcdObject.GetObjectList, holding the object IDs given to SetObjectList.
 */
using System.Collections.Generic;

namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public interface IBcdObjectListElement : IBcdElement
    {
        IEnumerable<string> ObjectIds { get; }
    }
}
