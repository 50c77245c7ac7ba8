namespace Replay.Core.Contracts.BackgroundJobs
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.Agents;

    /// <summary>Represents search parameters for background jobs</summary>
    [DataContract(Name = "backgroundJobSearchParameters")]
    public class BackgroundJobSearchParameters
    {
        /// <summary>Initializes a new instance of the <see cref="BackgroundJobSearchParameters" /> class.</summary>
        /// <remarks>By default, all flags are set and all timestamp information is left out.</remarks>
        public BackgroundJobSearchParameters()
        {
            // Collections and strings start empty, never null, so a default search has no agent,
            // type or summary restriction.
            AgentIds = new AgentIdsCollection();
            JobTypes = new BackgroundJobTypeCollection();
            SummarySearchPattern = string.Empty;
            SummarySearchOptions = string.Empty;
            SummarySearchMethod = BackgroundJobSearchMethod.SubstringOccurrence;
            // All status and kind flags are set by default, so a new instance filters nothing out
            // on those axes; the DateTime bounds stay at their default value.
            JobStatusFlags = JobStatusFlags.All;
            JobKindFlags = BackgroundJobKindFlags.All;
        }

        /// <summary>Agent identifiers parameter for the search.</summary>
        [DataMember(Name = "agentIds")]
        public AgentIdsCollection AgentIds { get; set; }

        /// <summary>Gets or sets the background job types filter.</summary>
        [DataMember(Name = "backgroundJobTypes")]
        public BackgroundJobTypeCollection JobTypes { get; set; }

        /// <summary>Gets or sets the background job summary search method.</summary>
        [DataMember(Name = "summarySearchMethod")]
        public BackgroundJobSearchMethod SummarySearchMethod { get; set; }

        /// <summary>Summary search pattern parameter for the search.</summary>
        [DataMember(Name = "summarySearchPattern")]
        public string SummarySearchPattern { get; set; }

        /// <summary>Gets or sets the options that will define the regular expressoin.</summary>
        [DataMember(Name = "summarySearchOptions")]
        public string SummarySearchOptions { get; set; }

        /// <summary>Gets or sets the job status flags.</summary>
        /// <value>Job status flags.</value>
        [DataMember(Name = "jobStatusFlags")]
        public JobStatusFlags JobStatusFlags { get; set; }

        /// <summary>Gets or sets the min start time.</summary>
        [DataMember(Name = "minStartTime")]
        public DateTime MinStartTime { get; set; }

        /// <summary>Gets or sets the max start time.</summary>
        [DataMember(Name = "maxStartTime")]
        public DateTime MaxStartTime { get; set; }

        /// <summary>
        /// Gets or sets minimum last modification time
        /// </summary>
        [DataMember(Name = "minLastModifiedTime")]
        public DateTime MinLastModifiedTime { get; set; }

        /// <summary>
        /// Gets or sets max last modification time
        /// </summary>
        [DataMember(Name = "maxLastModifiedTime")]
        public DateTime MaxLastModifiedTime { get; set; }

        /// <summary>
        /// Gets or sets job kind flags 
        /// </summary>
        [DataMember(Name = "jobKindFlags")]
        public BackgroundJobKindFlags JobKindFlags { get; set; }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact runtime type match is required, so a derived instance never equals a base
            // instance.
            return obj.GetType() == GetType() && Equals((BackgroundJobSearchParameters)obj);
        }

        /// <summary>
        /// The last-modified bounds are left out of both hashing and equality, so searches that
        /// differ only in those times count as the same key.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // Collection hashes are reference-based, so two searches with equal contents in
                // separate collection instances usually hash differently.
                var hashCode = (AgentIds != null ? AgentIds.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (JobTypes != null ? JobTypes.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)SummarySearchMethod;
                hashCode = (hashCode * 397) ^ (SummarySearchPattern != null ? SummarySearchPattern.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (SummarySearchOptions != null ? SummarySearchOptions.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)JobStatusFlags;
                hashCode = (hashCode * 397) ^ MinStartTime.GetHashCode();
                hashCode = (hashCode * 397) ^ MaxStartTime.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)JobKindFlags;
                return hashCode;
            }
        }

        public static bool operator ==(BackgroundJobSearchParameters left, BackgroundJobSearchParameters right)
        {
            // Calls object.Equals(left, right), which handles nulls and then reaches the virtual
            // Equals above.
            return Equals(left, right);
        }

        public static bool operator !=(BackgroundJobSearchParameters left, BackgroundJobSearchParameters right)
        {
            return !Equals(left, right);
        }

        protected bool Equals(BackgroundJobSearchParameters other)
        {
            // AgentIds and JobTypes are compared with object.Equals, which means reference
            // equality for Collection<T>; only the same instances count as equal.
            return Equals(AgentIds, other.AgentIds) && Equals(JobTypes, other.JobTypes) && SummarySearchMethod == other.SummarySearchMethod && string.Equals(SummarySearchPattern, other.SummarySearchPattern) && string.Equals(SummarySearchOptions, other.SummarySearchOptions) &&
                   JobStatusFlags == other.JobStatusFlags && MinStartTime.Equals(other.MinStartTime) && MaxStartTime.Equals(other.MaxStartTime) && JobKindFlags == other.JobKindFlags;
        }
    }
}
