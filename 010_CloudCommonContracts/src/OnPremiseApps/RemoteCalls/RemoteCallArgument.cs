namespace Cloud.Common.Contracts.OnPremiseApps.RemoteCalls
{
    using System;
    using System.Runtime.Serialization;
    using Cloud.Common.Contracts.Serialization;

    /// <summary>
    /// Data contract of remote call argument.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RemoteCallArgument
    {
        /// <summary>
        /// A parameterless constructor is kept so that serializers can create the type.
        /// </summary>
        public RemoteCallArgument()
        {
        }

        public RemoteCallArgument(object value)
        {
            // A null value throws here, so null arguments cannot be wrapped.
            var type = value.GetType();
            SerializedValue = SerializationHelper.SerializeToString(value, type);
            // FullName is later matched exactly by RemoteCallHelper.GetTypeFromName, which is why
            // it is stored.
            ArgumentType = type.FullName;
        }

        /// <summary>
        /// Gets or sets <see cref="SerializedValue"/>.
        /// </summary>
        [DataMember]
        public string SerializedValue { get; set; }

        /// <summary>
        /// Gets or sets <see cref="ArgumentType"/>.
        /// </summary>
        [DataMember]
        public string ArgumentType { get; set; }
    }
}
