namespace Replay.Core.Contracts.Licensing
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// A collection of <see cref="AgentLicenseInfo"/> class instances.
    /// </summary>
    [CollectionDataContract(Namespace = Namespaces.Current, Name = "agentLicenseInfosCollection")]
    public class AgentLicenseInfosCollection : Collection<AgentLicenseInfo>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AgentLicenseInfosCollection"/> class.
        /// </summary>
        public AgentLicenseInfosCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgentLicenseInfosCollection"/> class.
        /// </summary>
        /// <param name="agentLicenseInfos">The agent license infos to copy from.</param>
        public AgentLicenseInfosCollection(IList<AgentLicenseInfo> agentLicenseInfos)
            : base(agentLicenseInfos)
        {
        }
    }
}
