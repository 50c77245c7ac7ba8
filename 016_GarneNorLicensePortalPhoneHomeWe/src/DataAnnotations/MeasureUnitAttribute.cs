/*
 * Attaches a localized unit name to a field: the constructor looks up a public static property
 * called name on resourceType and hands its string value to DisplayNameAttribute, so DisplayName
 * is resolved once, when the attribute instance is created.
 */
namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.DataAnnotations
{
    using System;
    using System.Reflection;
    using System.ComponentModel;

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MeasureUnitAttribute : DisplayNameAttribute
    {
        public MeasureUnitAttribute(string name, Type resourceType)
            : base(GetMessageFromResource(name, resourceType))
        {
            Name = name;
            ResourceType = resourceType;
        }
        public string Name { get; private set; }

        public Type ResourceType { get; private set; }

        private static string GetMessageFromResource(string name, Type resourceType)
        {
            // A missing or non-public property leaves property null, so the next line throws
            // instead of returning a name.
            var property = resourceType.GetProperty(name, BindingFlags.Public | BindingFlags.Static);
            return (string)property.GetValue(null, null);
        }

    }
}
