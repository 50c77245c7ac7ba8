/*
 * Abstract base for report file targets that holds only the path. The KnownType list lets the
 * serializer read and write each of the three subclasses wherever FileDestination is the declared
 * type.
 */
namespace Replay.Core.Contracts.AutoReporting.Destinations
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(Name = "FileDestination", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    [KnownType(typeof(CloudFileDestination))]
    [KnownType(typeof(NetworkFileDestination))]
    [KnownType(typeof(LocalFileDestination))]
    public abstract class FileDestination
    {
        [DataMember(Name = "filePath")]
        public string Path { get; set; }
    }
}
