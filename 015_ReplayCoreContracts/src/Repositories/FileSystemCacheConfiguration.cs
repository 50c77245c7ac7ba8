using System;
using System.IO;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Repositories.Caching;

namespace Replay.Core.Contracts.Repositories
{
	/// <summary>
	/// The File System Cache Configuration Contract.
	/// </summary>
    [Serializable]
    [DataContract(Name = "fileSystemCacheConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class FileSystemCacheConfiguration
    {
        private const string FileSystemCachedDataDirectoryName = @"RalriDor\FileSystemCachedData";
        /// <summary>
        /// The default is thirty days: 30 days, 0 hours, 0 minutes, 0 seconds.
        /// </summary>
        public static readonly TimeSpan DefaultRefreshCachePeriod = new TimeSpan(30, 0, 0, 0);
        /// <summary>
        /// Initializes a new instance of the <see cref="FileSystemCacheConfiguration"/> class.
        /// </summary>
        public FileSystemCacheConfiguration()
        {
            FileSystemCacheDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), FileSystemCachedDataDirectoryName);
            // Both levels start at None, so nothing is cached until a level is set.
            CacheLevel = FileSystemCacheLevels.None;
            PreviousCacheLevel = FileSystemCacheLevels.None;
            // MinValue marks a cache that has never been refreshed. Any elapsed-time check against
            // RefreshCachePeriod therefore sees it as overdue.
            LastTimeRefresh = DateTime.MinValue;
            RefreshCachePeriod = DefaultRefreshCachePeriod;
        }

        /// <summary>
        /// Gets or sets the File System Cache data path.
        /// </summary>
        [DataMember(Name = "fileSystemCacheDataPath")]
        public string FileSystemCacheDataPath { get; set; }

        /// <summary>
        /// Gets or sets the File System Cache level to determine which data to cache.
        /// </summary>
        [DataMember(Name = "cacheLevel")]
        public FileSystemCacheLevels CacheLevel { get; set; }

        /// <summary>
        /// Gets or sets the previous File System Cache level.
        /// </summary>
        [DataMember(Name = "previousCacheLevel")]
        public FileSystemCacheLevels PreviousCacheLevel { get; set; }

        /// <summary>
        /// Gets or sets the last time fs cache data was refresh.
        /// </summary>
        [DataMember(Name = "lastTimeRefresh")]
        public DateTime LastTimeRefresh { get; set; }

        /// <summary>
        /// Gets or sets the fs cache refresh period.
        /// </summary>
        [DataMember(Name = "refreshCachePeriod")]
        public TimeSpan RefreshCachePeriod { get; set; }
    }
}
