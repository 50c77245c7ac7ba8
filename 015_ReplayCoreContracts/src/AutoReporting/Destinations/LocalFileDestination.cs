/*
 * A file destination with nothing beyond the inherited path, serialized as
 * autoReportLocalDestination.
 */
namespace Replay.Core.Contracts.AutoReporting.Destinations
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract(Name = "autoReportLocalDestination", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class LocalFileDestination : FileDestination
    {
    }
}
