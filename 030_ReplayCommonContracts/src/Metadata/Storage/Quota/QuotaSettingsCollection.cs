using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Storage.Quota
{
	/// <summary>
	/// Class QuotaSettingsCollection.
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name = "quotaSettings", Namespace = Constants.XmlNamespace)]
	public class QuotaSettingsCollection : Collection<QuotaSetting>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="QuotaSettingsCollection"/> class.
		/// </summary>
		public QuotaSettingsCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QuotaSettingsCollection"/> class.
		/// </summary>
		/// <param name="input">The input.</param>
		public QuotaSettingsCollection(IList<QuotaSetting> input) : base(input)
		{
		}

	}
}
