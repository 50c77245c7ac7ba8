/*
 * Plain holder of repository counters and throughput figures with value equality defined on it.
 * The == operator does the comparison, != negates it, Equals delegates to ==, and GetHashCode
 * combines every member with XOR. None of these members are data members, so the type is not part
 * of the service contracts.
 */
using System;

namespace Replay.Core.Contracts.O3E.Phantom
{
    public class O3ERepositoryStatistics
    {
        public UInt64 PhysicalCapacity { get; set; }

        public UInt64 PhysicallyUsed { get; set; }

        public UInt64 BytesIngested { get; set; }
        public UInt64 NumberOfFiles { get; set; }
        public UInt64 NumberOfNodes { get; set; }
        public UInt64 BytesPostDedupe { get; set; }
        public UInt64 BytesPostCompression { get; set; }
        public UInt64 BytesPostEncryption { get; set; }
        public Double ReadThroughput { get; set; }
        public Double WriteThroughput { get; set; }

        public static bool operator ==(O3ERepositoryStatistics deviceStatisticsLeft, O3ERepositoryStatistics deviceStatisticsRight)
        {
            // Two null references are equal; the object casts keep the null checks from calling
            // this operator recursively.
            if ((object)deviceStatisticsLeft == null && (object)deviceStatisticsRight == null) return true;
            if ((object)deviceStatisticsLeft == null || (object)deviceStatisticsRight == null) return false;
            if (deviceStatisticsLeft.GetHashCode() != deviceStatisticsRight.GetHashCode()) return false;

            // Within this expression the eight integer counters must match exactly and each
            // throughput within 0.001: a difference of 0.0004 passes, 0.002 fails.
            return deviceStatisticsLeft.PhysicalCapacity == deviceStatisticsRight.PhysicalCapacity &&
                   deviceStatisticsLeft.PhysicallyUsed == deviceStatisticsRight.PhysicallyUsed &&
                   deviceStatisticsLeft.BytesIngested == deviceStatisticsRight.BytesIngested &&
                   deviceStatisticsLeft.NumberOfFiles == deviceStatisticsRight.NumberOfFiles &&
                   deviceStatisticsLeft.NumberOfNodes == deviceStatisticsRight.NumberOfNodes &&
                   deviceStatisticsLeft.BytesPostDedupe == deviceStatisticsRight.BytesPostDedupe &&
                   deviceStatisticsLeft.BytesPostCompression == deviceStatisticsRight.BytesPostCompression &&
                   deviceStatisticsLeft.BytesPostEncryption == deviceStatisticsRight.BytesPostEncryption &&
                   Math.Abs(deviceStatisticsLeft.ReadThroughput - deviceStatisticsRight.ReadThroughput) < 0.001 &&
                   Math.Abs(deviceStatisticsLeft.WriteThroughput - deviceStatisticsRight.WriteThroughput) < 0.001;
        }

        public static bool operator !=(O3ERepositoryStatistics deviceStatisticsLeft, O3ERepositoryStatistics deviceStatisticsRight)
        {
            // Built on == so that the two operators always agree.
            return !(deviceStatisticsLeft == deviceStatisticsRight);
        }

        public override bool Equals(object obj)
        {
            // A null or non-statistics argument becomes null through as, so == returns false for
            // it, since this is never null.
            return this == obj as O3ERepositoryStatistics;
        }

        public override int GetHashCode()
        {
            // XOR of every member hash; equal members cancel out, e.g. PhysicalCapacity and
            // PhysicallyUsed both 5 add nothing to the result.
            return PhysicalCapacity.GetHashCode() ^
                   PhysicallyUsed.GetHashCode() ^
                   BytesIngested.GetHashCode() ^
                   NumberOfFiles.GetHashCode() ^
                   NumberOfNodes.GetHashCode() ^
                   BytesPostDedupe.GetHashCode() ^
                   BytesPostCompression.GetHashCode() ^
                   BytesPostEncryption.GetHashCode() ^
                   ReadThroughput.GetHashCode() ^
                   WriteThroughput.GetHashCode();
        }
    }
}
