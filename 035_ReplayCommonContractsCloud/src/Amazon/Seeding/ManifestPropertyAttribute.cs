/*
 * Maps a property to its manifest name, with a required flag and an optional DependsOn that names
 * another property by its C# name.
 */
using System;
namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
    [AttributeUsage(AttributeTargets.Property)]
    public class ManifestPropertyAttribute : Attribute
    {
        public string Name { get; set; }

        public bool IsRequired { get; set; }

        public string DependsOn { get; set; }
    }
}
