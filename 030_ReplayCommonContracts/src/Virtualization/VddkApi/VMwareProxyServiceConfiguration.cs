namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;

    /// <summary>
    /// Describes configuration used to start vmware proxy process and communicate with the process.
    /// </summary>
    [Serializable]
    [DataContract(Name = "vmwareProxyServiceConfig", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class VMwareProxyServiceConfiguration
    {
        #region Static fields and constants

        /// <summary>
        /// VMware Proxy process name.
        /// </summary>
        public const string ProcessName = "VMProxy";

        /// <summary>
        /// VMware Proxy exe file name.
        /// </summary>
        public const string ExecutableFileName = "VMwareProxy.Service";

        /// <summary>
        /// VMware Proxy configuration name.
        /// </summary>
        public const string ConfigurationName = "VMProxy";

        /// <summary>
        /// VMware Proxy default port.
        /// </summary>
        public const int DefaultPort = 8016;

        /// <summary>
        /// VMware Proxy default timeout.
        /// </summary>
        public const double DefaultProcessConnectionTimeout = 900000;

        /// <summary>
        /// A 4 MiB fallback block size, used when the stored value is below the 512 KiB minimum.
        /// </summary>
        private const int DefaultMaxBlockToReadInBytes = 4 * 1024 * 1024;

        #endregion

        #region Fields

        /// <summary>
        /// This field stays 0 if deserialization skips the setter or sends an invalid value, so the
        /// getter has to apply the fallback itself.
        /// </summary>
        private int _maxBlockToReadInBytes;

        #endregion

        #region Public properties

        /// <summary>
        /// Connection timeout.
        /// </summary>
        [DataMember(Name = "connectionTimeout")]
        public TimeSpan ConnectionTimeout { get; set; }

        /// <summary>
        /// Read/write timeout.
        /// </summary>
        [DataMember(Name = "readWriteTimeout")]
        public TimeSpan ReadWriteTimeout { get; set; }

        /// <summary>
        /// Start timeout.
        /// </summary>
        [DataMember(Name = "startTimeout")]
        public TimeSpan StartTimeout { get; set; }

        /// <summary>
        /// Stop timeout.
        /// </summary>
        [DataMember(Name = "stopTimeout")]
        public TimeSpan StopTimeout { get; set; }

        /// <summary>
        /// Service port.
        /// </summary>
        [DataMember(Name = "servicePort")]
        public int ServicePort { get; set; }

        /// <summary>
        /// Host address.
        /// </summary>
        [DataMember(Name = "hostAddress")]
        public string HostAddress { get; set; }

        /// <summary>
        /// Process connection timeout.
        /// </summary>
        [DataMember(Name = "processConnectionTimeout")]
        public double ProcessConnectionTimeout { get; set; }

        /// <summary>
        /// Interval after which metadata cache for a process will be cleared and it will be repopulated.
        /// </summary>
        [DataMember(Name = "processRefreshMetadataLifetime")]
        public TimeSpan ProcessRefreshMetadataLifetime { get; set; }

        /// <summary>
        /// Maximum reading block.
        /// Bitmap block will be read by parts if it exceeds appropriate limits.
        /// </summary>
        [DataMember(Name = "maxBlockToRead")]
        public int MaxBlockToRead
        {
            get
            {
                // Any stored value under 512 KiB, including the 0 default, reads back as 4 MiB.
                // For example, a stored 0 yields 4194304.
                if (!IsValidMaxBlockSize(_maxBlockToReadInBytes))
                {
                    return DefaultMaxBlockToReadInBytes;
                }

                return _maxBlockToReadInBytes;
            }

            set
            {
                // Values under 512 KiB are silently ignored and the previous value stays. Setting
                // 1000 after 1048576 keeps 1048576.
                if (IsValidMaxBlockSize(value))
                {
                    _maxBlockToReadInBytes = value;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VMwareProxyServiceConfiguration"/> class.
        /// </summary>
        public VMwareProxyServiceConfiguration()
        {
            ServicePort = DefaultPort;
            ConnectionTimeout = new TimeSpan(0, 5, 0);
            ReadWriteTimeout = new TimeSpan(0, 5, 0);
            StartTimeout = new TimeSpan(0, 5, 0);
            StopTimeout = new TimeSpan(0, 1, 0);
            ProcessRefreshMetadataLifetime = new TimeSpan(24, 0, 0);
            // This value is a plain double, not a TimeSpan. With 900000 it comes to 15 minutes if
            // the unit is milliseconds.
            ProcessConnectionTimeout = DefaultProcessConnectionTimeout;
            // By default the proxy is reached on the local machine's own name.
            HostAddress = Environment.MachineName;
            MaxBlockToRead = DefaultMaxBlockToReadInBytes;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets a service address.
        /// </summary>
        /// <returns>Service address.</returns>
        public static Uri GetServiceAddress(int port, string hostAddress)
        {
            // The host goes into the URI as it is, so an IPv6 literal would need its brackets
            // supplied by the caller. An invalid host makes the Uri constructor throw
            // UriFormatException.
            return new Uri(string.Format(CultureInfo.InvariantCulture, "http://{0}:{1}/ralridor/api/vmwareproxy/", hostAddress, port));
        }

        #endregion

        #region Private methods

        private static bool IsValidMaxBlockSize(int sizeInBytes)
        {
            // The minimum is 512 KiB (524288 bytes). Negative values and zero are always rejected.
            return sizeInBytes >= 512 * 1024;
        }

        #endregion
    }
}
