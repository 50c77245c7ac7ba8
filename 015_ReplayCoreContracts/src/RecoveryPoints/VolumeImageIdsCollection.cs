/*
 * Serializable string collection of volume image ids that can be built empty, from a list, or from
 * any sequence.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
	[CollectionDataContract(Name = "volumeImageIds", ItemName = "volumeImageId", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Serializable]
	public class VolumeImageIdsCollection : Collection<string>
	{
		public VolumeImageIdsCollection() : base()
		{
		}

		/// <summary>
		/// A List&lt;string&gt; argument binds here, and Collection&lt;T&gt; wraps that list
		/// instead of copying it, so later changes show in both.
		/// </summary>
		public VolumeImageIdsCollection(IList<string> volumeImageIds)
			: base(volumeImageIds)
		{
		}

		public VolumeImageIdsCollection(IEnumerable<string> volumeImageIds)
			: base()
		{
			// Copies each item into a fresh inner list; a null sequence throws at the foreach.
			foreach (var volumeImageId in volumeImageIds)
			{
				this.Add(volumeImageId);
			}
		}
	}
}
