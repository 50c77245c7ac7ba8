using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Scaling
{
    /// <summary>
    /// Progress of a scale job: the action it performs and the stage it has reached.
    /// </summary>
    [DataContract]
    public class ScalingState
    {
        [DataMember]
        public ScalingAction Action { get; set; }

        [DataMember]
        public ScalingStage Stage { get; set; }
    }
}
