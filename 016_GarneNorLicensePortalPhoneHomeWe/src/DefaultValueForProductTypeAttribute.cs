using System;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    /// <summary>
    /// Provides a way for applying default value for specified product type by assigning it
    /// to properties or members.
    /// </summary>
    [System.AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class DefaultValueForProductTypeAttribute : System.Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultValueForProductTypeAttribute"/> class by taking
        /// specified product type and value.
        /// </summary>
        /// <param name="productType">
        /// The product type which the target decorated with this attribute belongs to.
        /// </param>
        /// <param name="value">
        /// The default value for property or field.
        /// </param>
        public DefaultValueForProductTypeAttribute(ProductType productType, int value)
        {
            // Value is boxed as an int, so readers must cast it back to the type matching the
            // overload used.
            ProductType = productType;
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultValueForProductTypeAttribute"/> class by taking
        /// specified product type and value.
        /// </summary>
        /// <param name="productType">
        /// The product type which the target decorated with this attribute belongs to.
        /// </param>
        /// <param name="value">
        /// The default value for property or field.
        /// </param>
        public DefaultValueForProductTypeAttribute(ProductType productType, RestrictionType value)
        {
            // Each overload stores its argument in the same object-typed Value; the constructor
            // chosen decides the runtime type readers get back.
            ProductType = productType;
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultValueForProductTypeAttribute"/> class by taking
        /// specified product type and value.
        /// </summary>
        /// <param name="productType">
        /// The product type which the target decorated with this attribute belongs to.
        /// </param>
        /// <param name="value">
        /// The default value for property or field.
        /// </param>
        public DefaultValueForProductTypeAttribute(ProductType productType, RepositoryType value)
        {
            ProductType = productType;
            Value = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultValueForProductTypeAttribute"/> class by taking
        /// specified product type and value.
        /// </summary>
        /// <param name="productType">
        /// The product type which the target decorated with this attribute belongs to.
        /// </param>
        /// <param name="value">
        /// The default value for property or field.
        /// </param>
        public DefaultValueForProductTypeAttribute(ProductType productType, bool value)
        {
            // AllowMultiple is true, so one member can carry a separate default for each product
            // type; nothing stops two attributes naming the same product type.
            ProductType = productType;
            Value = value;
        }

        /// <summary>
        /// Gets the ProductType of the attribute.
        /// </summary>
        public ProductType ProductType { get; private set; }

        /// <summary>
        /// Gets the default value of the attribute.
        /// </summary>
        public object Value { get; private set; }
    }
}
