namespace Replay.Core.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;
    using Replay.Core.Contracts.NightlyJobs;

    /// <summary>
    ///     Daily Rollup settings
    /// </summary>
    [Serializable]
    [DataContract(Namespace = ServiceContractConstants.Core.ManagementNamespace, Name = "agentRetentionPolicy")]
    public class AgentRetentionPolicy : NightlySettings
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="AgentRetentionPolicy" /> class.
        /// </summary>
        public AgentRetentionPolicy()
        {
            // The default depends on appliance model type, so a new instance can differ between
            // cloud and other installs.
            Policy = RetentionPolicyFactory.GetDefaultRetentionPolicy();
            UseDefaultPolicy = true;
        }

        /// <summary>
        /// Use global default policy
        /// </summary>
        [DataMember(Name = "useDefaultPolicy")]
        public bool UseDefaultPolicy { get; set; }

        /// <summary>
        /// Settings for retention policy.
        /// </summary>
        [DataMember(Name = "policy")]
        public RetentionPolicy Policy { get; set; }
        
        /// <summary>
        /// Indicates which agent the retention policy applies to (empty if this policy is not agent specific)
        /// </summary>
        public string AgentId { get; set; }

        /// <summary>
        /// <see cref="IEquatable{T}.Equals(T)"/>
        /// </summary>
        public bool Equals(AgentRetentionPolicy other)
        {
            // A null other is never equal.
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // AgentId and the nightly base settings are not compared, so policies for different
            // agents with the same values count as equal.
            return other.UseDefaultPolicy.Equals(UseDefaultPolicy) &&
                   Equals(other.Policy, Policy);
        }


        /// <summary>
        /// <see cref="Object.Equals(object)"/>
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            
            // Exact type match, so a subclass instance is never equal to a base instance through
            // this overload.
            if (obj.GetType() != typeof(AgentRetentionPolicy))
            {
                return false;
            }
            
            return Equals((AgentRetentionPolicy)obj);
        }

        /// <summary>
        /// <see cref="Object.GetHashCode"/>
        /// </summary>
        public override int GetHashCode()
        {
            // Multiplication by 397 may overflow; unchecked keeps it wrapping instead of throwing.
            unchecked
            {
                // Uses the same fields as Equals, keeping equal objects on equal hash codes; a
                // null Policy adds 0.
                return (UseDefaultPolicy.GetHashCode() * 397) ^ (Policy != null ? Policy.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// <see cref="IEquatable{T}.Equals(T)"/>
        /// </summary>
        public static bool operator ==(AgentRetentionPolicy left, AgentRetentionPolicy right)
        {
            // Static object.Equals handles null on either side before calling the override.
            return Equals(left, right);
        }

        /// <summary>
        /// <see cref="IEquatable{T}.Equals(T)"/>
        /// </summary>
        public static bool operator !=(AgentRetentionPolicy left, AgentRetentionPolicy right)
        {
            return !Equals(left, right);
        }
    }
}
