using System;
using System.Collections.Generic;

namespace Replay.Agent.Implementation.LVM
{
    /// <summary>
    /// Factory for creating <see cref="IPhysicalVolumeGroupMetadataParser"/> objects.
    /// </summary>
    public interface IPhysicalVolumeGroupMetadataParserFactory
    {
        /// <summary>
        /// Creates <see cref="IPhysicalVolumeGroupMetadataParser"/> object.
        /// </summary>
        /// <param name="groupClosedEvent">Group closed event handler.</param>
        /// <param name="groupOpenEvent">Group open event handler.</param>
        /// <param name="newArrayValueEvent">New array value event handler.</param>
        /// <param name="newStringValueEvent">New string value event handler.</param>
        /// <param name="newIntegerValueEvent">New integer value event handler.</param>
        /// <returns>Newly created <see cref="IPhysicalVolumeGroupMetadataParser"/> object.</returns>
        IPhysicalVolumeGroupMetadataParser Create(Action<string> groupClosedEvent, Action<string> groupOpenEvent, Action<string, IList<Object>> newArrayValueEvent,
            Action<string, string> newStringValueEvent, Action<string, long> newIntegerValueEvent);
    }
}
