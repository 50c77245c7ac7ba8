namespace Replay.Core.Contracts.Storage
{
    /// <summary>Specify the database server type</summary>
    public enum DatabaseServerType
    {
        /// <summary>The default</summary>
        Unknown,

        /// <summary>MongoDB server</summary>
        MongoDB
    }
}
