namespace Replay.Core.Contracts.BackgroundJobs
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using global::Replay.Core.Contracts.Agents;

    /// <summary>Base class for Background Job Requests. This class is to be expanded so that additional job types can be supported just by adding new classes. Each class must be marked with KnownType attribute.</summary>
    [Serializable]
    [DataContract(Name = "backgroundJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
    [KnownType("KnownTypes")]
    public abstract class BackgroundJobRequest
    {
        /// <summary>Gets an array of all assemblies that could contain types derriving from <see cref="BackgroundJobRequest" />. This way they all can be added to the byte stream and serialized properly.</summary>
        private static readonly string[] AssembliesWithDerivedTypes = new[] { "Core.Contracts", "Core.DataContracts" };
        /// <summary>
        /// The assembly scan runs once, on first use, and its result is reused for every later
        /// serialization.
        /// </summary>
        private static readonly Lazy<Type[]> DerivedTypes = new Lazy<Type[]>(GetDerivedTypes);

        protected BackgroundJobRequest()
        {
            // Every request starts with an empty agent list so InvolvesAgentId can be called
            // without a null check.
            AgentIds = new AgentIdsCollection();
            // Each new request gets a fresh JobId; deserialization bypasses constructors, so
            // received requests keep the sender's value.
            JobId = Guid.NewGuid();
            NightlyJobTransactionId = Guid.Empty;
        }

        /// <summary>Gets or sets the agent identifiers working in this job.</summary>
        [DataMember(Name = "agentIds")]
        public AgentIdsCollection AgentIds { get; set; }

        /// <summary>
        /// Derived only from NightlyJobTransactionId; the empty setter exists so the member can be
        /// serialized, and incoming values are discarded.
        /// </summary>
        [DataMember(Name = "isNightlyJob")]
        public bool IsNightlyJob
        {
            get { return NightlyJobTransactionId != Guid.Empty; }
            set { }
        }

        [DataMember(Name = "nightlyJobTransactionId")]
        public Guid NightlyJobTransactionId { get; set; }

        /// <summary>Gets the unique identifier of this job. Not directly the identifier of the task.</summary>
        [DataMember(Name = "jobId")]
        public Guid JobId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this job is blocking even if target object was alredy locked by another job.
        /// </summary>
        [DataMember(Name = "force")]
        public bool Force { get; set; }

        /// <summary>
        /// Gets or sets a value indicating how many times job was started
        /// </summary>
        [DataMember(Name = "jobStartsCount")]
        public uint JobStartsCount { get; set; }

        /// <summary>
        /// Checks whether the given agent is involved in this job.
        /// </summary>
        /// <returns>True if the agent identifier is among the job's agent identifiers.</returns>
        public virtual bool InvolvesAgentId(Guid agentId)
        {
            // Throws if AgentIds was set to null, for example by a payload that carried a null
            // list.
            return AgentIds.Contains(agentId);
        }

        /// <summary>
        /// Gets a set of known job request types.
        /// </summary>
        /// <returns>An array of job request types.</returns>
        /// <remarks>
        /// This is used when the requests are serialized and de-serialized so that at a certain level the object can be reconstructed as it should.
        /// </remarks>
        private static Type[] KnownTypes()
        {
            // The KnownType attribute names this method, so renaming it or changing its signature
            // breaks serialization of every request type.
            return DerivedTypes.Value;
        }

        /// <summary>
        /// Gets derrived background job request types.
        /// </summary>
        /// <returns>An array of job request types.</returns>
        /// <remarks>
        /// This function inspects assemblies expected to contain types derriving from <see cref="BackgroundJobRequest" /> and collects them within a list.
        /// </remarks>
        private static Type[] GetDerivedTypes()
        {
            // Only assemblies already loaded into the AppDomain when this first runs are scanned;
            // request types in assemblies loaded later are never added.
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(ContainsDerivedTypes)
                .SelectMany(x => x.GetTypes().Where(type => type.IsSubclassOf(typeof(BackgroundJobRequest)))).ToArray();
        }

        /// <summary>
        /// Verifies whether an assembly was defined for containing derrived types.
        /// </summary>
        /// <param name="assembly">An assembly to be inspected.</param>
        /// <returns>True if the assembly was defined as a source of background job requests.</returns>
        private static bool ContainsDerivedTypes(Assembly assembly)
        {
            // This is a substring match on the full assembly name, so "Core.Contracts" also
            // matches any assembly whose name contains that text.
            return AssembliesWithDerivedTypes.Any(x => assembly.FullName.Contains(x));
        }
    }
}
