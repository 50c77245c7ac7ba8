/*
 * Defines the locked and unlocked events for volume images. Both are at Verbose level, VmHost
 * scope, and enabled by default. They share a details type that adds no members of its own.
 */
using System.Runtime.Serialization;
using Definitions = Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.VolumeImages
{
    /// <summary>
    /// The contract name in the attribute mentions "locked", yet the unlocked event uses this type
    /// too. The wire name comes from this literal, not from the class name.
    /// </summary>
    [DataContract(Namespace = ReplayConstants.DefaultDataContractNamespace,
        Name = "volumeImagesLockedDetailsInfo")]
    public class VolumeImagesActionDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Empty parameterless constructor. All data comes from the inherited EventDetailsInfo
        /// members.
        /// </summary>
        public VolumeImagesActionDetailsInfo()
        {
        }
    }

    [Event(Definitions.EventLevel.Verbose, Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class VolumeImagesLockedEvent : EventBase<VolumeImagesActionDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.VolumeImagesLockedEvent; }
        }
    }

    /// <summary>
    /// Uses the same details type as the locked event, so the two differ only in their event type
    /// and Windows event id.
    /// </summary>
    [Event(Definitions.EventLevel.Verbose, Definitions.EventScope.VmHost, EnabledByDefault = true)]
    public class VolumeImagesUnlockedEvent : EventBase<VolumeImagesActionDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {

            get { return WindowsEventLogId.VolumeImagesUnlockedEvent; }
        }
    }
}
