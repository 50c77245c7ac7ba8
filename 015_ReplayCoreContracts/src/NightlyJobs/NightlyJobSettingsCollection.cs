/*
 * Collection of per-job nightly settings. It serializes as jobSettingsCollection, the contract
 * that NightlyJobsSettings uses for its jobSpecifications member.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using Replay.Core.Contracts.LogTruncation;
using Replay.Core.Contracts.Exchange.ChecksumChecks;
using Replay.Core.Contracts.O3E.Phantom.Migration;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints.Checks;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.NightlyJobs
{
	[Serializable]
	[CollectionDataContract(Namespace = Constants.ServiceNamespace, Name = "jobSettingsCollection")]
	public class NightlyJobSettingsCollection : Collection<NightlyJobSettings>
	{
		public NightlyJobSettingsCollection()
		{
		}

		/// <summary>
		/// Collection&lt;T&gt; wraps the list it is given rather than copying it. Changes made
		/// later through other or through this collection are visible in both.
		/// </summary>
		public NightlyJobSettingsCollection(IList<NightlyJobSettings> other)
			: base(other)
		{
		}
	}
}
