/*
 * Marks a class for manifest mapping; none of the shown uses sets its SpecialProperty and
 * SpecialValue pair.
 */
using System;
namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ManifestClassAttribute : Attribute
    {
        public string SpecialProperty { get; set; }

        public string SpecialValue { get; set; }
    }
}
