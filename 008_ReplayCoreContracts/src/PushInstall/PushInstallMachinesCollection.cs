/*
 * Serializable list of push-install machines, published under its own collection contract name and
 * namespace.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.PushInstall
{
	[CollectionDataContract(Name = "pushInstallMachinesCollection", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class PushInstallMachinesCollection : System.Collections.ObjectModel.Collection<PushInstallMachine>
	{
		public PushInstallMachinesCollection() { }
	} 
}
