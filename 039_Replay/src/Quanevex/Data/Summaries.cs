using System;
using Replay.Common.Contracts.Storage;

namespace Replay.Quanevex.Data
{
    /// <summary>
    /// Contains summary information about the local_mount agent
    /// </summary>
    public class AgentSummary
    {
        /// <summary>
        /// What is used to reference this agent
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// It's GUID id in the system
        /// </summary>
        public string Id
        {
            // The value is computed from Guid on each read and has no setter. An unset Guid yields
            // the all-zero GUID string.
            get { return Guid.ToString(); }
        }

        /// <summary>
        /// GUID of the agent.
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// The number referencing the agent.  In some reference this is called the Code
        /// </summary>
        public int Number { get; set; }
    }

    /// <summary>
    /// Contains summary information about a Recovery Point
    /// </summary>
    public class RecoveryPointSummary
    {
        /// <summary>
        /// When the recovery point was taken
        /// </summary>
        public DateTime DateTimestamp { get; set; }

        /// <summary>
        /// Used in Rapid Recovery, is this RP available
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// The GUID id of the Recovery point
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The number of this recovery point.  In some cases this is called the code.
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Lists all of the volumes that are contained within this recover point
        /// </summary>
        public VolumeImageSummary[] VolumeImages { get; set; }
    }

    /// <summary>
    /// Contains summary information on a volume image
    /// </summary>
    public class VolumeImageSummary
    {
        /// <summary>
        /// What is used to reference this image
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// What file system does this volume use
        /// </summary>
        public FileSystemType FsType { get; set; }

        /// <summary>
        /// What is the size of this image
        /// </summary>
        public ulong Size { get; set; }

        /// <summary>
        /// The GUID id of this volume
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The number referencing this volume.  Some location refers to this as code.
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// This is an index reference that brings all the information together.
        /// It has the format {Agent-no}-{RP-no}:{VI-no}
        /// </summary>
        public string Code { get; set; }
    }
}
