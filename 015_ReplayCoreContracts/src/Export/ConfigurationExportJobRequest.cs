/*
 * A child background job request type that adds no data members of its own.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Protection;

namespace Replay.Core.Contracts.Export
{
    [DataContract(Name = "configurationExportJobRequest")]
    public class ConfigurationExportJobRequest : ChildBackgroundJobRequest
    {
    }
}
