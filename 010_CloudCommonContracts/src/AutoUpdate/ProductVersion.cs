using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.AutoUpdate
{
    /// <summary>
    /// Represent version of the product.
    /// </summary>
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class ProductVersion
    {
        /// <summary>
        /// Internal version instance.
        /// </summary>
        private Version _version;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductVersion" /> class.
        /// </summary>
        public ProductVersion()
        {
            // A parameterless Version prints as "0.0", so a default instance serializes as "0.0".
            _version = new Version();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductVersion" /> class.
        /// </summary>
        /// <param name="version">The product version.</param>
        public ProductVersion(Version version)
        {
            // The argument is stored as given; a null here leaves the field null, which
            // GetHashCode allows for.
            _version = version;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductVersion" /> class.
        /// </summary>
        /// <param name="version">The version of the product provided in string format.</param>
        public ProductVersion(string version)
        {
            // Goes through the parsing setter, so text that cannot be parsed becomes 0.0 instead
            // of throwing.
            Version = version;
        }

        /// <summary>
        /// Gets or sets the version in string format.
        /// </summary>
        /// <value>
        /// The formatted version.
        /// </value>
        [DataMember]
        public string Version
        {
            get
            {
                return _version.ToString();
            }

            set
            {
                Version parsedVersion;
                // TryParse needs two to four numeric parts. For example "2.5.1" parses, while
                // null, "" , "1" or "abc" all fall back to 0.0.
                if (!System.Version.TryParse(value, out parsedVersion))
                {
                    _version = new Version();
                }
                else
                {
                    _version = parsedVersion;
                }
            }
        }

        /// <summary>
        /// Gets the base internal version object.
        /// </summary>
        [IgnoreDataMember]
        public Version InternalVersion
        {
            get
            {
                return _version;
            }
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="Version"/> to <see cref="ProductVersion"/>.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator ProductVersion(Version version)
        {
            return new ProductVersion(version);
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="string"/> to <see cref="ProductVersion"/>.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator ProductVersion(string version)
        {
            // Like the string constructor, bad text converts silently to 0.0.
            return new ProductVersion(version);
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="ProductVersion"/> to <see cref="Version"/>.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns>
        /// The result of the conversion.
        /// </returns>
        public static implicit operator Version(ProductVersion version)
        {
            // Returns the wrapped instance itself.
            return version.InternalVersion;
        }

        /// <summary>
        /// Returns a <see cref="T:System.String" /> that represents the current version.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String" /> that represents the current version.
        /// </returns>
        public override string ToString()
        {
            return _version.ToString();
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:System.Object" />.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with the current <see cref="T:System.Object" />.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:System.Object" />; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(null, obj))
            {
                return false;
            }

            // Comparing exact runtime types means a derived instance never equals a base instance,
            // even with the same version.
            if (GetType() != obj.GetType())
            {
                return false;
            }

            var other = (ProductVersion)obj;
            // Compares every component, so "1.2" and "1.2.0" are not equal: the build part is
            // undefined in one and 0 in the other.
            return this._version.Equals(other.InternalVersion);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // The field can be null when built from a null Version, or when the data contract
            // serializer, which runs no constructor, reads a payload without the Version member.
            if (_version == null)
            {
                return 0;
            }

            return _version.GetHashCode();
        }
    }
}
