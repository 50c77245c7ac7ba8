namespace Replay.Common.Contracts.Cloud.Amazon.Glacier
{
    /// <summary>
    /// Values are implicit 0, 1, 2; reordering changes what stored numbers mean.
    /// </summary>
    public enum AmazonGlacierTier
    {
        Standard, // 3-5 hours retrieval
        Bulk, // 5-12 hours retrieval
        Expedited, // 1-5 minutes retrieval
    }
}
