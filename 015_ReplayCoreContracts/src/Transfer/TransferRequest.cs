using System;
using System.Linq;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Transfer;

namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// An in-memory request held in the transfer queue; it carries no data contract attributes.
    /// </summary>
    public class TransferRequest
    {
        public TransferRequest(Guid agentId, VolumeNameCollection volumeNames)
        {
            this.AgentId = agentId;
            this.VolumeNames = volumeNames;
            // Starts empty, never null.
            TransferredVolumes = new VolumeNameCollection();
        }

        public Guid AgentId { get; private set; }

        public VolumeNameCollection VolumeNames { get; private set; }

        /// <summary>
        /// Volume names already transferred as part of current transfer job, on failures during transfer.
        /// They become part of status elements.
        /// </summary>
        public VolumeNameCollection TransferredVolumes { get; private set; }

        public Guid ProtectionGroupId { get; set; }

        public int Priority { get; set; }

        public int RetryNumber { get; set; }

        /// <summary>
        /// The first attempt has RetryNumber 0; any other value counts as a retry.
        /// </summary>
        public bool IsRetry
        {
            get { return RetryNumber != 0; }
        }

        public bool IsForced { get; set; }

        public bool IsBaseImage { get; set; }

        public bool IsSyntheticIncremental { get; set; }

        public TargetComponentTypes LogTruncationTargets { get; set; }

        /// <summary>
        /// Specifies if it's called from within a nightly job and, if yes, what transaction ID that job has.
        /// This is used for error reporting.
        /// Note that the presence of this field doesn't mean that the request is part of transaction - but it can be
        /// if there is no error.
        /// </summary>
        public Guid? NightlyJobTransactionId { get; set; }

        public bool IsCloud { get; set; }

        /// <summary>
        /// Makes new volume collections so the clone's lists can change without affecting the
        /// original.
        /// </summary>
        public TransferRequest Clone()
        {
            return new TransferRequest(AgentId, new VolumeNameCollection(VolumeNames.ToList()))
            {
                TransferredVolumes = new VolumeNameCollection(TransferredVolumes),
                ProtectionGroupId = ProtectionGroupId,
                Priority = Priority,
                RetryNumber = RetryNumber,
                IsForced = IsForced,
                IsBaseImage = IsBaseImage,
                LogTruncationTargets = LogTruncationTargets,
                NightlyJobTransactionId = NightlyJobTransactionId,
                IsCloud = IsCloud,
                IsSyntheticIncremental = IsSyntheticIncremental
            };
        }

        /// <summary>
        /// Promotes current transfer queue entry according to the latest request
        /// </summary>
        public void PromotePriorityWith(TransferRequest request)
        {
            // Always lowers Priority by at least one step, or further to the other request's
            // value. For example, Priority 5 promoted with a request of Priority 7 gives 4;
            // promoted with 2 gives 2. Repeated calls keep decreasing the value with no lower
            // bound.
            Priority = Math.Min(Priority - 1, request.Priority);
        }
    }
}
