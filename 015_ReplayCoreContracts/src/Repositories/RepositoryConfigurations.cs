using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using Replay.Core.Contracts.O3E.Phantom;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// The Repository Configurations Contract
	/// </summary>
	[Serializable]
	[DataContract(Name = "repositoryConfigurations", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RepositoryConfigurations
	{
	    /// <summary>
	    /// Initializes a new instance of the <see cref="RepositoryConfigurations"/> class.
	    /// </summary>
	    public RepositoryConfigurations()
	    {
			// Both collections start empty, so a fresh instance reports false from both Has
			// properties.
			RepositoryConfigurationsCollection = new Collection<RepositoryConfiguration>();
			O3EPhantomRepositoryConfigurationsCollection = new Collection<O3ERepositoryBackupConfiguration>();
	    }

        /// <summary>
        /// Gets or sets the list of O3E Phantom repository configurations.
        /// </summary>
	    [DataMember(Name = "o3ePhantomRepositoryConfigurationsCollection")]
        public Collection<Core.Contracts.O3E.Phantom.O3ERepositoryBackupConfiguration> O3EPhantomRepositoryConfigurationsCollection { get; set; }

		/// <summary>
		/// Gets or sets the list of repository configurations.
		/// </summary>
		[DataMember(Name = "repositoryConfigurationsCollection")]
		public Collection<RepositoryConfiguration> RepositoryConfigurationsCollection { get; set; }

        /// <summary>
        /// This returns false both for a null collection, which can be left by deserialization, and
        /// for an empty one.
        /// </summary>
        public bool HasConfigurations
        {
            get
            {
                return RepositoryConfigurationsCollection != null &&
                       RepositoryConfigurationsCollection.Any();
            }
        }

        /// <summary>
        /// This follows the same null-or-empty rule as HasConfigurations.
        /// </summary>
        public bool HasO3EPhantomConfigurations
        {
            get
            {
                return O3EPhantomRepositoryConfigurationsCollection != null &&
                       O3EPhantomRepositoryConfigurationsCollection.Any();
            }
        }
	}
}
