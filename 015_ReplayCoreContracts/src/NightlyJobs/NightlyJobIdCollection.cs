/*
 * Collection of nightly job Ids. It is serializable with the binary formatter and as the
 * nightlyJobIds data contract.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionAlgorithms;

namespace Replay.Core.Contracts.NightlyJobs
{
	[Serializable]
	[CollectionDataContract(Namespace = Constants.ServiceNamespace, Name = "nightlyJobIds")]
	public class NightlyJobIdCollection : Collection<NightlyJobId>
	{
		public NightlyJobIdCollection()
		{
		}

		public NightlyJobIdCollection(IEnumerable<NightlyJobId> ids)
		{
			// Adds each Id in order, using the static form of the CollectionAlgorithms extension.
			CollectionExtensions.AddRange(this, ids);
		}
	}
}
