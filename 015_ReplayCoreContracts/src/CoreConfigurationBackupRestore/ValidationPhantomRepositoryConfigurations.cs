/*
 * Maps phantom repository configurations and server configurations to bool results, in one
 * dictionary each, both created empty. Keys use the default comparer of their types, so lookups
 * depend on how those configuration classes define equality.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.O3E.Phantom;

namespace Replay.Core.Contracts.CoreConfigurationBackupRestore
{
	[DataContract(Name = "validationRepositoryConfigurations", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ValidationPhantomRepositoryConfigurations
	{
		public ValidationPhantomRepositoryConfigurations()
		{
			RepositoryConfigurationsDictionary = new Dictionary<O3ERepositoryBasicConfiguration, bool>();
			ServersConfigurationsDictionary = new Dictionary<O3EServerConfiguration, bool>();
		}

		[DataMember(Name = "repositoryConfigurationsDictionary")]
		public IDictionary<O3ERepositoryBasicConfiguration, bool> RepositoryConfigurationsDictionary { get; set; }

		[DataMember(Name = "serversConfigurationsDictionary")]
		public IDictionary<O3EServerConfiguration, bool> ServersConfigurationsDictionary { get; set; }
	}
}
