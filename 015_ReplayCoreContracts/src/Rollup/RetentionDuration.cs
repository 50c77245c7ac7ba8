namespace Replay.Core.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// How long one level of a retention policy keeps recovery points; a disabled level keeps none.
    /// </summary>
    [Serializable]
    [DataContract(Name = "retentionDuration", Namespace = ServiceContractConstants.Core.ManagementNamespace)]
    public class RetentionDuration : IEquatable<RetentionDuration>
    {
        [DataMember(Name = "quantity")]
        public int Quantity { get; set; }

        [DataMember(Name = "unit")]
        public RetentionUnit Unit { get; set; }

        [DataMember(Name = "enabled")]
        public bool Enabled { get; set; }

        public bool Equals(RetentionDuration other)
        {
            return other != null && Quantity == other.Quantity && Unit == other.Unit && Enabled == other.Enabled;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RetentionDuration);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (((Quantity * 397) ^ (int)Unit) * 397) ^ Enabled.GetHashCode();
            }
        }
    }
}
