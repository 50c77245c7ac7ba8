namespace Cloud.Common.Contracts.OnPremiseApps.RemoteCalls
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Cloud.Common.Contracts.Commands;

    /// <summary>
    /// Data contract of remote call result.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class RemoteCallResult : CommandProgress
    {
        /// <summary>
        /// Gets or sets <see cref="SerializedValue"/>.
        /// </summary>
        [DataMember]
        public string SerializedValue { get; set; }

        /// <summary>
        /// Gets or sets <see cref="ResultType"/>.
        /// </summary>
        [DataMember]
        public string ResultType { get; set; }

        /// <summary>
        /// Gets or sets <see cref="SerializedException"/>.
        /// </summary>
        [DataMember]
        public string SerializedException { get; set; }

        /// <summary>
        /// Gets or sets <see cref="ImportantErrors"/>.
        /// </summary>
        [DataMember]
        public IEnumerable<string> ImportantErrors { get; set; }
    }
}
