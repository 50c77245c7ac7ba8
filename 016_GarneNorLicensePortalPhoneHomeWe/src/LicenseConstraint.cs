using System;
using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Class used to describe constraints the license has
    /// </summary>
    [DataContract]
    [KnownType(typeof(RestrictionType))]
    public class LicenseConstraint : IEquatable<LicenseConstraint>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseConstraint"/> class.
        /// </summary>
        public LicenseConstraint()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseConstraint"/> class.
        /// </summary>
        /// <param name="type">The type of the constraint</param>
        /// <param name="value">The value of the constraint</param>
        public LicenseConstraint(ConstraintTypeDefinition type, object value)
        {
            ConstraintType = type;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the type of the constraint
        /// </summary>
        [DataMember]
        public ConstraintTypeDefinition ConstraintType { get; set; }

        /// <summary>
        /// Gets or sets the value of the constraint
        /// </summary>
        [DataMember]
        public object Value { get; set; }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Any object that is not a LicenseConstraint becomes null and compares false.
            return Equals(obj as LicenseConstraint);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // A null Value hashes as zero, so the hash depends only on ConstraintType in that
            // case.
            return ConstraintType.GetHashCode() ^ (Value != null ? Value.GetHashCode() : 0);
        }

        /// <summary>
        /// Gets a value indicating that the instances are same.
        /// </summary>
        /// <param name="other">The <see cref="LicenseConstraint"/> instance to compare.</param>
        /// <returns>True if the instances are same else false.</returns>
        public bool Equals(LicenseConstraint other)
        {
            // A constraint whose Value is null never equals anything, itself included, because
            // Equals needs a non-null Value. Equality uses Value.Equals, so a boxed int and a
            // boxed long of the same number do not match.
            return other != null 
                && ConstraintType == other.ConstraintType 
                && Value != null 
                && Value.Equals(other.Value);
        }
    }
}
