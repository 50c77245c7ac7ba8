/*
 * Attaches a manifest string to an enum field; the constructor alone sets Value.
 */
using System;

namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ManifestValueAttribute : Attribute
    {
        public ManifestValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }
    }
}
