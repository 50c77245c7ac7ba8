using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment
{
    /// <summary>
    /// Contains configuration of O3E Server deployment destination (paths where service, dictionary and journals will be installed) 
    /// which is use after destination preparation for aggregating destination preparation results.
    /// </summary>
    [Serializable]
    [DataContract(Name = "o3ePhantomServiceDeploymentDestinationConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3EServiceDeploymentDestinationConfiguration
    {
        #region Properties

        /// <summary>
        /// Gets or sets the deploy session unique identifier.
        /// </summary>
        /// <value>
        /// The deploy session guid.
        /// </value>
        [DataMember(Name = "deploySessionGuid")]
        public Guid DeploySessionGuid { get; set; }

        /// <summary>
        /// Gets or sets the repository path.
        /// </summary>
        /// <value>
        /// The repository path.
        /// </value>
        [DataMember(Name = "repositoryPath")]
        public string RepositoryPath { get; set; }

        /// <summary>
        /// Gets or sets the o3e installation path.
        /// </summary>
        /// <value>
        /// The installation path.
        /// </value>
        [DataMember(Name = "installationPath")]
        public string InstallationPath { get; set; }

        /// <summary>
        /// Gets or sets the dictionary path.
        /// </summary>
        /// <value>
        /// The dictionary path.
        /// </value>
        [DataMember(Name = "dictionaryPath")]
        public string DictionaryPath { get; set; }

        /// <summary>
        /// Gets or sets the journals path.
        /// </summary>
        /// <value>
        /// The journals path.
        /// </value>
        [DataMember(Name = "journalsPath")]
        public string JournalsPath { get; set; }

        #endregion

    }
}
