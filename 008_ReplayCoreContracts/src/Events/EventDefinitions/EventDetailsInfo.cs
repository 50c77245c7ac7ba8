/*
 * Serializable base for event details that carries optional ids, names, error details and scope.
 * Its KnownType attribute points the serializer at KnownTypes, which returns every subclass found
 * in matching loaded assemblies. The scan runs once, on first use, and is cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Core.Contracts.Events.EventDefinitions
{
	[DataContract(Namespace = ProvisioningNamespaces.ApiNamespace, Name = "eventDetailsInfo")]
	[KnownType("KnownTypes")]
	public class EventDetailsInfo
	{
		/// <summary>
		/// Matched as substrings of each assembly's full name, so any assembly whose name contains
		/// either string is scanned.
		/// </summary>
		private static readonly string[] AssembliesWithDerivedTypes = { "Core.Contracts", "Core.DataContracts" };
		/// <summary>
		/// Lazy runs GetDerivedTypes only once, so assemblies loaded after the first serialization
		/// are not scanned.
		/// </summary>
		private static readonly Lazy<Type[]> DerivedTypes = new Lazy<Type[]>(GetDerivedTypes);

		/// <summary>
		/// With EmitDefaultValue=false, null or default members are left out of the serialized
		/// output.
		/// </summary>
		[DataMember(Name = "agentIds", EmitDefaultValue = false)]
        public IEnumerable<Guid> AgentIds { get; set; }
	    
		[DataMember(Name = "repositoryId", EmitDefaultValue = false)]
		public Guid? RepositoryId { get; set; }

		[DataMember(Name = "remoteSlaveCoreId", EmitDefaultValue = false)]
		public Guid? RemoteSlaveCoreId { get; set; }

		[DataMember(Name = "remoteMasterCoreId", EmitDefaultValue = false)]
		public Guid? RemoteMasterCoreId { get; set; }

		[DataMember(Name = "jobId", EmitDefaultValue = false)]
		public Guid? JobId { get; set; }

		[DataMember(Name = "remoteMasterCoreName", EmitDefaultValue = false)]
		public string RemoteMasterCoreName { get; set; }

		[DataMember(Name = "remoteSlaveCoreName", EmitDefaultValue = false)]
		public string RemoteSlaveCoreName { get; set; }

		[DataMember(Name = "errorDetails", EmitDefaultValue = false)]
		public ServerError ErrorDetails { get; set; }

		[DataMember(Name = "eventScope", EmitDefaultValue = false)]
		public EventScope EventScope { get; set; }

		/// <summary>
		/// Called by the serializer, by name, through the KnownType attribute.
		/// </summary>
		private static Type[] KnownTypes()
		{
			return DerivedTypes.Value;
		}

		/// <summary>
		/// Collects the subclasses of EventDetailsInfo from the assemblies loaded at call time that
		/// pass ContainsDerivedTypes.
		/// </summary>
		private static Type[] GetDerivedTypes()
		{
			return
				AppDomain.CurrentDomain.GetAssemblies()
					.Where(ContainsDerivedTypes)
					.SelectMany(x => x.GetTypes().Where(type => type.IsSubclassOf(typeof (EventDetailsInfo))))
					.ToArray();
		}

		private static bool ContainsDerivedTypes(Assembly assembly)
		{
			return AssembliesWithDerivedTypes.Any(x => assembly.FullName.Contains(x));
		}
	};
}
