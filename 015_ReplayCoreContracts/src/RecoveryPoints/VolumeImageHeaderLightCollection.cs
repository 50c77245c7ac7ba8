/*
 * Serializable collection of VolumeImageHeaderLight items with no behavior beyond Collection<T>.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
	/// <summary>
	/// No ItemName is given, so items use the default element name.
	/// </summary>
	[CollectionDataContract(Name = "volumeImageHeadersLight", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class VolumeImageHeaderLightCollection : Collection<VolumeImageHeaderLight>
	{
		public VolumeImageHeaderLightCollection()
		{
		}
	}
}
