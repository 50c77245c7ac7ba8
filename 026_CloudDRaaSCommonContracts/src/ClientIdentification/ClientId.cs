/*
 * Wraps a string Id as a data-contract value whose equality, hash code and text form all come from
 * Id alone, so two instances holding the same Id compare equal.
 */
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.ClientIdentification
{
	[DataContract]
	public class ClientId
	{
		[DataMember]
		public string Id { get; set; }

		public static bool operator ==(ClientId left, ClientId right)
		{
			// Two references to the same object, including two nulls, count as equal before any Id
			// is read.
			if (ReferenceEquals(left, right))
			{
				return true;
			}

			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
			{
				return false;
			}

			return left.Id == right.Id;
		}

		public static bool operator !=(ClientId left, ClientId right)
		{
			return !(left == right);
		}

		public override bool Equals(object obj)
		{
			ClientId other = obj as ClientId;

			if (other == null)
			{
				return false;
			}

			return Id.Equals(other.Id);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		public override string ToString()
		{
			return Id;
		}
	}
}
