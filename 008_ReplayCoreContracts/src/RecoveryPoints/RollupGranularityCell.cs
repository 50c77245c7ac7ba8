using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Rollup Granularity Cell.
    /// </summary>
    [DataContract(Name = "rollupGranularityCell", Namespace = HttpApiVersions.v20100501)]
    public class RollupGranularityCell
    {
        /// <summary>
        /// LowerBound of the rollup granularity cell
        /// </summary>
        [DataMember(Name = "lowerBound", Order = 1)]
        public DateTime LowerBound { get; set; }

        /// <summary>
        /// UpperBound of the rollup granularity cell
        /// </summary>
        [DataMember(Name = "upperBound", Order = 2)]
        public DateTime UpperBound { get; set; }

        /// <summary>
        /// Indicator if image doesn't belong to any rollup group
        /// IsAdHoc image cannot have any dependency to other volume images.
        /// </summary>
        [DataMember(Name = "isAdHoc", Order = 3)]
        public bool IsAdHoc { get; set; }

        /// <summary>
        /// True only when neither bound holds a real date, meaning each is MinValue or MaxValue.
        /// One real bound is enough to make the cell valid.
        /// </summary>
        public bool IsInvalid
        {
            get { return (LowerBound == DateTime.MaxValue || LowerBound == DateTime.MinValue) && (UpperBound == DateTime.MaxValue || UpperBound == DateTime.MinValue); }
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Shortcut for comparing an instance with itself, before the field comparison.
            if(ReferenceEquals(this, obj))
            {
                return true;
            }

            // The cast assumes obj is a RollupGranularityCell.
            RollupGranularityCell other = (RollupGranularityCell)obj;
            if (LowerBound == other.LowerBound &&
                UpperBound == other.UpperBound &&
                IsAdHoc == other.IsAdHoc)
            {
                return true;
            }

            return false;
        }

        // override object.GetHashCode
        public override int GetHashCode()
        {
            // IsAdHoc is left out of the hash. This still agrees with Equals, because equal cells
            // always have equal bounds.
            return LowerBound.GetHashCode() ^ UpperBound.GetHashCode();
        }

        public static bool operator ==(RollupGranularityCell left, RollupGranularityCell right)
        {
            // The static object.Equals handles nulls. Two nulls compare equal, and one null
            // compares unequal, before the override runs.
            return Equals(left, right);
        }

        public static bool operator !=(RollupGranularityCell left, RollupGranularityCell right)
        {
            return !Equals(left, right);
        }
    }
}
