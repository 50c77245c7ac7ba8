/*
 * Reads the attributes placed on each ConstraintTypeDefinition member through reflection to
 * validate values and to report defaults and bounds. Validate runs the member's
 * ValidationAttributes; the default getters try DefaultValueForProductTypeAttribute before
 * DefaultValueAttribute; the bound getters try RangeAttribute before EnumDataTypeAttribute.
 * Enum-typed defaults are turned into int, so callers never get enum instances back. Validate and
 * the bound getters need a named member, since an unnamed number makes GetMember return an empty
 * array and indexing it throws.
 */
namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.Helpers
{
    using System;
    using System.Linq;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;

    using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.DataAnnotations;
    using GarneNor.LicensePortal.Helpers;
    using ValidationException = global::GarneNor.LicensePortal.Business.Exceptions.ValidationException;

    using GarneNor.LicensePortal.Translations;

    public static class ConstraintValidator
    {
        public static void Validate(ConstraintTypeDefinition constraintType, object value)
        {
            // Attributes are read from the enum field itself, and the loop stops at the first one
            // whose IsValid is false, so later attributes are not checked.
            foreach (ValidationAttribute attribute in typeof(ConstraintTypeDefinition).GetMember(constraintType.ToString())[0].GetCustomAttributes(typeof(ValidationAttribute), false))
            {
                if (!attribute.IsValid(value))
                {
                    // An attribute's own ErrorMessage wins; otherwise the localized message is
                    // formatted with the rejected value and the constraint name.
                    throw new ValidationException(attribute.ErrorMessage ?? string.Format(CultureInfo.CurrentCulture, i18n.ExceptionGroupConstraintHasInvalidValue, value, constraintType));
                }
            }
        }

        public static object GetDefaultValue(ConstraintTypeDefinition constraintType)
        {
            // An enum default whose underlying value is 2 comes back as the boxed int 2, not the
            // enum member.
            return ConvertValue(constraintType.GetAttributeOfType<DefaultValueAttribute>().Value);
        }

        public static object GetDefaultValueForProductType(ConstraintTypeDefinition constraintType, ProductType productType)
        {
            var defaultValueForProductTypeAttributes = constraintType.GetAttributesOfType<DefaultValueForProductTypeAttribute>();
            if (defaultValueForProductTypeAttributes != null)
            {
                // Only the first attribute for the matching product type counts; if none matches,
                // control falls through to the general default.
                var attribute = defaultValueForProductTypeAttributes.FirstOrDefault(x => x.ProductType == productType);
                if (attribute != null)
                {
                    return attribute.Value.GetType().IsEnum
                            ? Convert.ToInt32(attribute.Value, CultureInfo.InvariantCulture)
                            : attribute.Value;
                }
            }

            return GetDefaultValue(constraintType);
        }

        /// <summary>
        /// A RangeAttribute maximum wins; otherwise the largest value of the enum named by
        /// EnumDataTypeAttribute is returned, e.g. values 0, 1 and 5 give 5; null means no bound is
        /// declared.
        /// </summary>
        public static object GetMaxValue(ConstraintTypeDefinition constraintType)
        {
            var attributes = typeof(ConstraintTypeDefinition).GetMember(constraintType.ToString());
            var maxValue = attributes[0].GetCustomAttributes(typeof(RangeAttribute), false).FirstOrDefault() as RangeAttribute;
            if (maxValue != null)
            {
                return maxValue.Maximum;
            }

            var dataTypeEnumValue = attributes[0].GetCustomAttributes(typeof(EnumDataTypeAttribute), false).FirstOrDefault() as EnumDataTypeAttribute;
            if (dataTypeEnumValue != null)
            {
                // Cast<int> works only for enums with an int underlying type; other underlying
                // types throw InvalidCastException.
                return Enum.GetValues(dataTypeEnumValue.EnumType).Cast<int>().Max();
            }

            return null;
        }

        /// <summary>
        /// Mirrors GetMaxValue using RangeAttribute.Minimum and the smallest enum value, e.g. 0 for
        /// values 0, 1 and 5.
        /// </summary>
        public static object GetMinValue(ConstraintTypeDefinition constraintType)
        {
            var attributes = typeof(ConstraintTypeDefinition).GetMember(constraintType.ToString());
            var minValue = attributes[0].GetCustomAttributes(typeof(RangeAttribute), false).FirstOrDefault() as RangeAttribute;
            if (minValue != null)
            {
                return minValue.Minimum;
            }

            var dataTypeEnumValue = attributes[0].GetCustomAttributes(typeof(EnumDataTypeAttribute), false).FirstOrDefault() as EnumDataTypeAttribute;
            if (dataTypeEnumValue != null)
            {
                return Enum.GetValues(dataTypeEnumValue.EnumType).Cast<int>().Min();
            }

            return null;
        }

        public static object ConvertValue(object value)
        {
            // Null and non-enum values pass through unchanged; enum values become their int value.
            return value != null && value.GetType().IsEnum ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : value;
        }
    }
}
