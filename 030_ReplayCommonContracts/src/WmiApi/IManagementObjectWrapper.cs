using System;
using System.Management;

namespace Replay.Common.Contracts.WmiApi
{
    /// <summary>
    /// Provides API that wraps <see cref="ManagementObject"/> instance and provides extended functionality
    /// </summary>
    public interface IManagementObjectWrapper : IDisposable
    {
        /// <summary>
        /// ManagementObject instance wrapped by this object
        /// </summary>
        ManagementObject ManagementObject { get; }

        /// <summary>
        /// ManagementObject indexer for getting/setting property value
        /// </summary>
        /// <param name="propertyName">Managed object property name</param>
        /// <returns>Property value</returns>
        object this[string propertyName] { get; set; }

        /// <summary>
        /// Returns the managed object in a text format.
        /// </summary>
        /// <param name="format">Format of the resulting text</param>
        /// <returns>Managed object text representation</returns>
        string GetText(TextFormat format);

        /// <summary>
        /// Gets the instances of the specified management class that are associated with the current management object.
        /// </summary>
        /// <param name="relatedClass">Related class name</param>
        /// <returns>Enumerable list of management objects</returns>
        IManagementObjectWrapperCollection GetRelated(string relatedClass);

        /// <summary>
        /// Gets the instances of the specified management class that are associated with the current management object.
        /// </summary>
        /// <param name="relatedClass">Related class name</param>
        /// <param name="relationshipClass">Name of the class that defines the specified relationship</param>
        /// <param name="relationshipQualifier">Qualifier that the relationship class must have</param>
        /// <param name="relatedQualifier">Qualifier that the related class must have</param>
        /// <param name="relatedRole">Role of the related object in the relationship</param>
        /// <param name="thisRole">Role of the current object in the relationship</param>
        /// <param name="classDefinitionsOnly">Indicates whether only class definitions are returned</param>
        /// <param name="options">Enumeration options</param>
        /// <returns>Collection of management objects wrappers matching given criteria</returns>
        IManagementObjectWrapperCollection GetRelated(string relatedClass, string relationshipClass, string relationshipQualifier,
            string relatedQualifier, string relatedRole, string thisRole, bool classDefinitionsOnly, EnumerationOptions options);

        /// <summary>
        /// Returns a safe property value that handles and return default value if the property read operation fails.
        /// </summary>
        /// <typeparam name="T">Target property type</typeparam>
        /// <param name="propName">Property name</param>
        /// <returns>Property value or default value when the property read operation fails</returns>
        T GetSafeValueOrDefault<T>(string propName);
    }
}
