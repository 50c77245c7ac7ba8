/*
 * Request contract for opening an existing repository. It combines the repository specification,
 * security configuration and server configuration with a flag to forcibly take ownership. Because
 * the security type lists O3ESecurityConfigurationUpdated as a known type, that subtype can be
 * sent in SecurityConfiguration.
 */
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.Repositories.O3E.Phantom;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	[DataContract(
		Name = "openExistingO3EPhantomRepositoryRequest",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class OpenExistingO3ERepositoryRequest
	{
        [DataMember(Name = "repositorySpecification")]
        public O3ERepositorySpecification RepositorySpecification { get; set; }
		[DataMember(Name = "securityConfiguration")]
		public O3ESecurityConfiguration SecurityConfiguration { get; set; }
		[DataMember(Name = "serverConfiguration")]
		public O3EServerConfiguration ServerConfiguration { get; set; }
		[DataMember(Name = "forciblyTakeOwnership")]
		public bool ForciblyTakeOwnership { get; set; }
	}

}
