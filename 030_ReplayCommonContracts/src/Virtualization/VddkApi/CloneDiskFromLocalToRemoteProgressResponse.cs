namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The response on a request of disk cloning progress.
    /// </summary>
    [Serializable]
    [DataContract(Name = "cloneDiskFromLocalToRemoteProgressResponse", Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class CloneDiskFromLocalToRemoteProgressResponse
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the progress.
        /// </summary>
        [DataMember(Name = "progress")]
        public int Progress { get; set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the task is cancelled or not.
        /// </summary>
        [DataMember(Name = "isCanceled")]
        public bool IsCancelled { get; set; }

        #endregion
    }
}
