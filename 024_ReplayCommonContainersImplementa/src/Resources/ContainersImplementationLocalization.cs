namespace Replay.Common.Containers.Implementation.Resources
{
    using System.Globalization;

    /// <summary>
    /// The messages and unit names of the containers.
    /// </summary>
    internal static class ContainersImplementationLocalization
    {
        public static CultureInfo Culture
        {
            get { return CultureInfo.CurrentCulture; }
        }

        public static string AdHocBufferIsBeingFinalizedButShouldBeDisposed { get { return "An ad-hoc buffer of {0} is being finalized but should have been disposed. Allocated at: {1}"; } }
        public static string LeakDebuggingIsNotEnabled { get { return "<leak debugging is not enabled>"; } }
        public static string ThisBufferIsInactive { get { return "This buffer is inactive."; } }
        public static string TryingToReleaseBufferThatIsNotActive { get { return "Trying to release a buffer that is not active."; } }
        public static string TheNumberOfBucketsToAllocateMustBeGreaterThanZero { get { return "The number of buckets to allocate must be greater than zero."; } }
        public static string TheBufferCountMustBeAtLeastOne { get { return "The buffer count must be at least one."; } }
        public static string BufferSizeMustBeGreaterZero { get { return "The buffer size must be greater than zero."; } }
        public static string ArrayCannotBeNullReference { get { return "The array cannot be a null reference."; } }
        public static string CombinationOfByteLengthAndByteOffsetExceedsTheLengthOfTheBuffer { get { return "The combination of byte length and byte offset exceeds the length of the buffer."; } }
        public static string CombinationOfByteLengthAndSourceByteOffsetExceedsTheLengthOfTheSourceBuffer { get { return "The combination of byte length and source byte offset exceeds the length of the source buffer."; } }
        public static string CombinationOfByteLengthAndDestinationByteOffsetExceedsTheLengthOfTheDestinationBuffer { get { return "The combination of byte length and destination byte offset exceeds the length of the destination buffer."; } }
        public static string OffsetIntoUnderlyingBufferIsPastTheEndOfTheBuffer { get { return "The offset into the underlying buffer is past the end of the buffer."; } }
        public static string LengthIsPastTheEndOfTheBuffer { get { return "The length is past the end of the buffer."; } }
        public static string Bytes { get { return "bytes"; } }
        public static string Kb { get { return "KB"; } }
        public static string Mb { get { return "MB"; } }
        public static string Gb { get { return "GB"; } }
        public static string Tb { get { return "TB"; } }
        public static string Pb { get { return "PB"; } }
        public static string TheIndexIsGreaterThanTheMaximumValidIndexWhichIsOneLessThanTheCapacity { get { return "The index {0} is greater than the maximum valid index {1}, which is one less than the capacity."; } }
        public static string CannotMergeWithBitmapHavingBiggerCapacity { get { return "Cannot merge with a bitmap having a bigger capacity."; } }
        public static string TheMaximumExtentLengthMustBeAtLeastOne { get { return "The maximum extent length must be at least one."; } }
        public static string UnexpectedEndOfStream { get { return "Unexpected end of stream at position {0} of {1}."; } }
        public static string UnitSizesMustBeNonZero { get { return "Unit sizes must be non-zero."; } }
        public static string IndexMustBeGreaterThan { get { return "The index must be greater than or equal to zero."; } }
        public static string AgentDoesnPresentInQueue { get { return "{0} is not present in the queue."; } }
        public static string MinitemsMustBeBeLessThanMaxitems { get { return "minItems must be less than maxItems."; } }
        public static string MinitemsCannotBeLessThanZero { get { return "minItems cannot be less than zero."; } }
        public static string BucketsCannotBeLessThanZero { get { return "buckets cannot be less than zero."; } }
        public static string BucketsCannotBeGreaterThanMaxitems { get { return "buckets cannot be greater than maxItems."; } }
        public static string BucketsMustBeLessThanMaxBuckets { get { return "buckets must be less than the maximum number of buckets."; } }
    }
}
