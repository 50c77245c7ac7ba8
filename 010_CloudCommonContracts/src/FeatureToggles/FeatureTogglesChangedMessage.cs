/*
 * A command message with no data of its own, sent to signal that the feature toggles have changed.
 */
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Commands;

namespace Cloud.Common.Contracts.FeatureToggles
{
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class FeatureTogglesChangedMessage : CommandMessage
    {
    }
}
