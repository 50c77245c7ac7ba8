namespace Cloud.Common.Contracts.OnPremiseApps.RemoteCalls
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Data contract of remote call request.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class RemoteCallRequest
    {
        /// <summary>
        /// Gets or sets <see cref="ApplicationId"/>.
        /// </summary>
        [DataMember]
        public Guid ApplicationId { get; set; }


        /// <summary>
        /// Gets or sets <see cref="ClassName"/>.
        /// </summary>
        [DataMember]
        public string ClassName { get; set; }

        /// <summary>
        /// Gets or sets <see cref="MethodName"/>.
        /// </summary>
        [DataMember]
        public string MethodName { get; set; }

        /// <summary>
        /// Gets or sets <see cref="Arguments"/>.
        /// </summary>
        [DataMember]
        public IDictionary<string, RemoteCallArgument> Arguments { get; set; }
    }
}
