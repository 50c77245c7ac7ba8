/*
 * A serializable filter for listing recovery points. The nullable members can be left null to send
 * no value, which is distinct from false or a set date. The two plain bools are always sent and
 * default to false.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Repositories;

    [DataContract(Name = "recoveryPointFilter", Namespace = ReplayDataContractNamespace.Value)]
    public class RecoveryPointInfoFilter
    {
        [DataMember(Name = "status")]
        public RecoveryPointStatus? Status { get; set; }

        [DataMember(Name = "isLegacy")]
        public bool? IsLegacy { get; set; }

        /// <summary>
        /// CreatedFrom and CreatedTo are separate nullable values, so either can be set without the
        /// other.
        /// </summary>
        [DataMember(Name = "createdFrom")]
        public DateTime? CreatedFrom { get; set; }

        [DataMember(Name = "createdTo")]
        public DateTime? CreatedTo { get; set; }

        [DataMember(Name = "volumesDisplayNamesSearchParameter")]
        public string VolumesDisplayNamesSearchParameter { get; set; }

        [DataMember(Name = "containingExchangeDatabasesOnly")]
        public bool ContainingExchangeDatabasesOnly { get; set; }

        /// <summary>
        /// The wire name is all lowercase, repositorytype, unlike the camelCase names around it, so
        /// payloads must match that spelling.
        /// </summary>
        [DataMember(Name="repositorytype")]
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public RepositoryType? RepositoryType { get; set; }

        /// <summary>
        /// Non-nullable, so it is always sent. It is false unless set.
        /// </summary>
        [DataMember(Name = "isAscendingSort")]
        public bool IsAscendingSort { get; set; }
    }
}
