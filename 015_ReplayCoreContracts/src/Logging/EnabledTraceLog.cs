/*
 * One trace log filter with an end date and an enabled flag. Equality and hashing look only at
 * Filter, compared case-insensitively. Two entries with the same filter in different case are
 * therefore equal whatever their dates or flags.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Logging
{
	[Serializable]
	[DataContract(Namespace = Constant.ApiNamespace, Name = "enabledTraceLog")]
	public class EnabledTraceLog
	{
		public EnabledTraceLog()
		{
			// New entries start enabled.
			IsEnabled = true;
		}

		[DataMember(Name = "filter")]
		public string Filter { get; set; }

		[DataMember(Name = "endDate")]
		public DateTime EndDate { get; set; }

		[DataMember(Name = "isEnabled")]
		public bool IsEnabled { get; set; }

		public bool Equals(EnabledTraceLog other)
		{
			if (other == null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Two entries whose filters are both null are equal here, which matches the hash of 0
			// that both receive.
			return string.Equals(other.Filter, Filter, StringComparison.OrdinalIgnoreCase);
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			// The exact type check means an instance of a derived class is never equal to an
			// EnabledTraceLog, even when the filters match.
			if (obj.GetType() != typeof (EnabledTraceLog))
			{
				return false;
			}

			return Equals((EnabledTraceLog) obj);
		}

		/// <summary>
		/// Hash ignores case, matching Equals, so "Abc" and "abc" hash the same.
		/// </summary>
		public override int GetHashCode()
		{
			return Filter == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Filter);
		}
	}
}
