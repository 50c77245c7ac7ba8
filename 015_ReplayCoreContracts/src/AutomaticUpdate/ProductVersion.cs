/*
 * Wraps System.Version so a product version can travel through data contracts as its string form.
 * The Version string property is the serialized member: its setter parses the text and falls back
 * to 0.0 when parsing fails, and its getter formats the wrapped value back. Implicit conversions
 * let Version, string and ProductVersion stand in for one another, and equality compares the
 * wrapped Version values.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Cloud.Common.Contracts.AutoUpdate;
using Version = System.Version;

namespace Replay.Core.Contracts.AutomaticUpdate
{
    [Serializable]
    [DataContract(Namespace = Namespaces.Current, Name = "productVersion")]
	public class ProductVersion
	{
        private Version _version;

        #region Construction
        public ProductVersion()
		{
			_version = new Version();
		}

        public ProductVersion(Version version)
		{
            _version = version;
		}

		public ProductVersion(string version)
		{
			Version = version;
		}
		#endregion

		#region Properties	
		[DataMember]
		public string Version
		{
			get
			{
                return _version.ToString();
			}
			// Example: "6.1.2.1234" is stored as parsed, while null, "" or "latest" all give 0.0
			// instead of throwing.
			set
			{
                Version parsedVersion;
                if (!System.Version.TryParse(value, out parsedVersion))
				{
                    _version = new Version();
					return;
				}
                _version = parsedVersion;
			}
		}

		[XmlIgnore]
		public Version InternalVersion
		{
			get
			{
                return _version;
			}
		}
		#endregion
		#region Operators
		public static implicit operator ProductVersion(Version version)
		{
			return new ProductVersion(version);
		}

		public static implicit operator ProductVersion(string version)
		{
			return new ProductVersion(version);
		}

		public static implicit operator Version(ProductVersion version)
		{
			return version.InternalVersion;
		}
		#endregion
		#region Methods
		public override string ToString()
		{
			return _version.ToString();
		}

		public override bool Equals(object obj)
		{
            if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			var other = (ProductVersion)obj;

			return _version.Equals(other.InternalVersion);
		}

		public override int GetHashCode()
		{
            if (_version == null)
			{
				return 0;
			}
			return _version.GetHashCode();
		}
		#endregion
        #region Cloud contracts
        /// <summary>
        /// Returns null for null input; otherwise the cloud string goes through the Version setter,
        /// so it is parsed the same way as local input.
        /// </summary>
        public static ProductVersion FromCloudProductVersion(global::Cloud.Common.Contracts.AutoUpdate.ProductVersion cloudProductVersion)
        {
            if (cloudProductVersion == null)
            {
                return null;
            }
            return new ProductVersion
                       {
                           Version = cloudProductVersion.Version,
                       };
        }        
        #endregion
    }
}
