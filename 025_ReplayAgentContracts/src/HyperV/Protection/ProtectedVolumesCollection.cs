/*
 * Serializable list of ProtectedVirtualMachineVolume items, which data contract serialization
 * names "protectedVolumes".
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Agent.Contracts.HyperV.Protection
{
	[Serializable]
	[CollectionDataContract(Name = "protectedVolumes", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class ProtectedVolumesCollection : Collection<ProtectedVirtualMachineVolume>
	{
	}
}
