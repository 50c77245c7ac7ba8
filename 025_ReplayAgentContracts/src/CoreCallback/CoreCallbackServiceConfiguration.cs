/*
 * Holds the settings for calling back a core as data contracts in one XML namespace: a core id, a
 * port, two URI templates, a preferred address, an interval, a switch that turns the callback on,
 * and a list of address entries. The three classes nest. The configuration holds an
 * IPAddressCollection, and that collection holds IPAddressEntry items. Each level overrides value
 * equality and hashing in terms of the level below, so two configurations are equal only when
 * every field and every listed address, in order, match.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Agent.Contracts;

namespace Replay.Agent.Contracts.CoreCallback
{
	[Serializable]
	[DataContract(Name = "coreCallbackServiceConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class CoreCallbackServiceConfiguration
	{
		/// <summary>
		/// A code-built instance starts with an empty address list rather than null, an Interval of
		/// 10000 and the callback off. DataContractSerializer does not run constructors, so
		/// deserialized objects take these values from the message instead.
		/// </summary>
		public CoreCallbackServiceConfiguration()
		{
			IPAddressCollection = new IPAddressCollection();
			Interval = 10000;
			PerformCallback = false;
		}

		/// <summary>
		/// Id of Core
		/// </summary>
		[DataMember(Name = "coreId")]
		public string CoreId { get; set; }

		[DataMember(Name = "port")]
		public UInt32 Port { get; set; }

		[DataMember(Name = "verifyConnectUriTemplate")]
		public string VerifyConnectUriTemplate { get; set; }

		[DataMember(Name = "uriTemplate")]
		public string UriTemplate { get; set; }

		[DataMember(Name = "preferableIpAddress")]
		public string PreferableIPAddress { get; set; }	

		[DataMember(Name = "interval")]
		public UInt32 Interval { get; set; }

		[DataMember(Name = "doCallback")]
		public bool PerformCallback { get; set; }

		[DataMember(Name = "ipAddressCollection")]
		public IPAddressCollection IPAddressCollection { get; set; }

		/// <summary>
		/// Compares all eight fields by value. Value-type fields go through object.Equals, which
		/// boxes them and compares their values, and strings compare by content.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as CoreCallbackServiceConfiguration;
			if(other == null)
			{
				return false;
			}
			// The lists are equal when both are null or when this list's Equals accepts the other,
			// so a null list on one side and an empty list on the other are unequal.
			var ipAddressesAreEqual = (IPAddressCollection != null && IPAddressCollection.Equals(other.IPAddressCollection)) ||
							(IPAddressCollection == null && other.IPAddressCollection == null);
			return object.Equals(CoreId, other.CoreId)
				&& object.Equals(Port, other.Port)
				&& object.Equals(VerifyConnectUriTemplate, other.VerifyConnectUriTemplate)
				&& object.Equals(UriTemplate, other.UriTemplate)
				&& object.Equals(PreferableIPAddress, other.PreferableIPAddress)
				&& object.Equals(Interval, other.Interval)
				&& PerformCallback.Equals(other.PerformCallback)
				&& ipAddressesAreEqual;
		}

		/// <summary>
		/// Both operators delegate to object.Equals, which returns true for two nulls, false when
		/// only one side is null, and otherwise calls the Equals override above.
		/// </summary>
		public static bool operator ==(CoreCallbackServiceConfiguration left, CoreCallbackServiceConfiguration right)
		{
			return object.Equals(left, right);
		}

		public static bool operator !=(CoreCallbackServiceConfiguration left, CoreCallbackServiceConfiguration right)
		{
			return !object.Equals(left, right);
		}

		/// <summary>
		/// XORs the hash of every field that Equals compares, using 0 for a null string or a null
		/// list, so equal configurations always hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return (CoreId == null ? 0 : CoreId.GetHashCode())
				^ Port.GetHashCode()
				^ (VerifyConnectUriTemplate == null ? 0 : VerifyConnectUriTemplate.GetHashCode())
				^ (UriTemplate == null ? 0 : UriTemplate.GetHashCode())
				^ (PreferableIPAddress == null ? 0 : PreferableIPAddress.GetHashCode())
				^ Interval.GetHashCode()
				^ PerformCallback.GetHashCode()
				^ (IPAddressCollection == null ? 0 : IPAddressCollection.GetHashCode());
		}
	}

	[Serializable]
	[CollectionDataContract(Name = "ipAddresses", ItemName = "ipAddress",
		Namespace = "http://ralridor.com/management/api/2010/05")]
	public class IPAddressCollection
		: Collection<IPAddressEntry>
	{
		/// <summary>
		/// Equal only to another IPAddressCollection of the same length whose entries match
		/// pairwise at every index, so [a, b] and [b, a] are unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as IPAddressCollection;
			if(other == null || Count != other.Count)
			{
				return false;
			}
			for(var i = 0; i < other.Count; i++)
			{
				if(!object.Equals(other[i], this[i]))
				{
					return false;
				}
			}
			return true;
		}

		public static bool operator ==(IPAddressCollection left, IPAddressCollection right)
		{
			return object.Equals(left, right);
		}

		public static bool operator !=(IPAddressCollection left, IPAddressCollection right)
		{
			return !object.Equals(left, right);
		}

		/// <summary>
		/// An XOR of the entry hashes ignores order, so [a, b] and [b, a] hash alike even though
		/// Equals rejects them, and an empty list hashes to 0. Equal lists still share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			var result = 0;
			foreach (var entry in this)
			{
				result ^= entry.GetHashCode();
			}
			return result;
		}
	}

	[Serializable]
	[DataContract(Name = "ipAddressEntry", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class IPAddressEntry
	{
		[DataMember(Name = "ipAddress")]
		public string IPAddress { get; set; }

		/// <summary>
		/// Two entries are equal when their IPAddress strings match by content, or when both are
		/// null.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as IPAddressEntry;
			if(other == null)
			{
				return false;
			}
			return object.Equals(IPAddress, other.IPAddress);
		}

		public override int GetHashCode()
		{
			return IPAddress == null ? 0 : IPAddress.GetHashCode();
		}
	}
}
