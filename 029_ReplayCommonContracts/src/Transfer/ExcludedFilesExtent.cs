/*
 * A range given as a start and a length, both unsigned 64-bit values. Order makes start serialize
 * before length.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Transfer
{
    [Serializable]
    [DataContract(Name = "excludedFilesExtent",
        Namespace = Namespaces.ApiProtocol2010_05)]
    public class ExcludedFilesExtent
    {
        [DataMember(Name = "start", Order = 1)]
        public ulong Start { get; set; }
        [DataMember(Name = "length", Order = 2)]
        public ulong Length { get; set; }
    }
}
