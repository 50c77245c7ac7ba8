/*
 * Serializable collection of VolumeImageInfo items with no behavior beyond Collection<T>; items
 * use the default element name.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
	[CollectionDataContract(Name = "volumeImages", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class VolumeImageInfoCollection : Collection<VolumeImageInfo>
	{
		public VolumeImageInfoCollection()
		{
		}
	}
}
