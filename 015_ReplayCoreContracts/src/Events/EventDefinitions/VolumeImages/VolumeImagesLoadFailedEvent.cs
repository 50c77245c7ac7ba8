/*
 * Declares an error-level event, enabled by default, for a failed volume images load; it carries
 * VolumeImagesActionDetailsInfo and a fixed Windows event log id.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.VolumeImages
{
    /// <summary>
    /// The volume images load failed event.
    /// </summary>
    [Event(EventLevel.Error, EnabledByDefault = true)]
    public class VolumeImagesLoadFailedEvent : EventBase<VolumeImagesActionDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.VolumeImagesLoadFailedEvent; }
        }
    }
}
