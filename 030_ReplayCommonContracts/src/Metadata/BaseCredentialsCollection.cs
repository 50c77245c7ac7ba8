using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
	/// <summary>
	/// Class BaseCredentialsCollection.
	/// </summary>
	[Serializable]
	[CollectionDataContract(Name = "baseCredentialsCollection", ItemName = "baseCredentials", Namespace = Constants.XmlNamespace)]
	public class BaseCredentialsCollection : Collection<BaseCredentials>
	{
	}
}
