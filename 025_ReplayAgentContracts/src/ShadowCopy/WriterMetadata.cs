/*
 * Plain property bag describing one writer instance: instance and writer ids, names, usage, source
 * and version, with no serialization attributes and no behavior.
 */
using System;

namespace Replay.Agent.Contracts.ShadowCopy
{
    public class WriterMetadata
    {
        public Guid InstanceId { get; set; }
        public Guid WriterId { get; set; }
        public string WriterName { get; set; }
        public string Usage { get; set; }
        public string Source { get; set; }
        public string InstanceName { get; set; }
        public Version Version { get; set; }
    }
}
