namespace Cloud.Common.Contracts.PhoneHome.RequestData.Core
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Available repository location types.
    /// </summary>
    [DataContract]
    public enum RepositoryTypeDefinition
    {
        /// <summary>
        /// Type is Undefined.
        /// </summary>
        [EnumMember]
        Undefined = 0,

        /// <summary>
        /// Type is CIFS.
        /// </summary>
        [EnumMember]
        CIFS = 1,

        /// <summary>
        /// Type is Local.
        /// </summary>
        [EnumMember]
        Local = 2
    }
}
