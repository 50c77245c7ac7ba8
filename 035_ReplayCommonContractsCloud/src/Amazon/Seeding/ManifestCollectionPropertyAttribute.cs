/*
 * Extends the manifest property mapping with ItemPrefix for collection items, such as "-" on
 * ImportJobRequest.IgnoreRules.
 */
using System;
namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ManifestCollectionPropertyAttribute : ManifestPropertyAttribute
    {
        public string ItemPrefix { get; set; }
    }
}
