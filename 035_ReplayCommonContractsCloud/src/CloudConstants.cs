namespace Replay.Common.Contracts.Cloud
{
    /// <summary>
    /// Represents all constant fields used in Cloud.Contracs.
    /// </summary>
    public static class CloudConstants
    {
        /// <summary>
        /// Delimiter char.
        /// </summary>
        public static readonly char DelimiterChar = '/'; 

        /// <summary>
        /// Delimiter.
        /// </summary>
        public static readonly string Delimiter = "/"; 
    }
}
