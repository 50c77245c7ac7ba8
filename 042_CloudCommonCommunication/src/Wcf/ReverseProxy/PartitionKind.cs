namespace Cloud.Common.Communication.Wcf.ReverseProxy
{
    /// <summary>
    /// Invalid comes first, so it is the enum's default value.
    /// </summary>
    internal enum PartitionKind
    {
        Invalid,
        Singleton,
        Int64Range,
        Named
    }
}
