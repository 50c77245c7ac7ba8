using System;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Provides a way for applying constraint to properties or members.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Design",
        "CA1019:DefineAccessorsForAttributeArguments",
        Justification = "As designed")]
    [System.AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class ConstraintValueAttribute : System.Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConstraintValueAttribute"/> class by taking
        /// specified constraint type.
        /// </summary>
        /// <param name="constraintType">The constraint type which the target decorated with this attribute will always have.</param>
        public ConstraintValueAttribute(ConstraintTypeDefinition constraintType)
        {
            // The constructor always sets a value, but the property is nullable, so reading an
            // attribute that was never applied still has to be handled by the caller.
            ConstraintType = constraintType;
        }

        /// <summary>
        /// Gets the ConstraintType of the attribute.
        /// </summary>
        public ConstraintTypeDefinition? ConstraintType { get; private set; }
    }
}
