/*
 * Marks a class with the client type it belongs to and an optional database group. Subclasses do
 * not inherit the mark.
 */
using System;

namespace DatabaseClient.Contracts.Attributes
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ClientForTypeAttribute : Attribute
    {
        public ClientForTypeAttribute()
        {
        }

        public ClientForTypeAttribute(Type clientType)
        {
            ClientType = clientType;
        }

        public Type ClientType { get; set; }

        public string DatabaseGroup { get; set; }
    }
}
