/*
 * Declares a serializable details payload for agent group events that adds no members to its
 * EventDetailsInfo base.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Groups
{
    [DataContract(Name = "agentsGroupEventDetailsInfo", Namespace = WellKnown.Namespace)]
    public class AgentsGroupEventDetailsInfo : EventDetailsInfo
    {
    }
}
