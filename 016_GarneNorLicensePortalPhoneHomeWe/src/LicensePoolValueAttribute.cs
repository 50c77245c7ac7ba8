using System;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Provides a way for applying pool type to fields.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Design",
        "CA1019:DefineAccessorsForAttributeArguments",
        Justification = "As designed")]
    [System.AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class LicensePoolValueAttribute : System.Attribute
    {
        /// <summary>
        /// Initializes instance of <see cref="LicensePoolValueAttribute"/>.
        /// </summary>
        /// <param name="poolType">The type of pool.</param>
        public LicensePoolValueAttribute(PoolTypeDefinition poolType)
        {
            // The stored pool type is never null after construction; the nullable type only
            // matters to code that models an absent attribute.
            PoolType = poolType;
        }

        /// <summary>
        /// Gets pool type associated with fields.
        /// </summary>
        public PoolTypeDefinition? PoolType { get; private set; }
    }
}
