namespace Replay.Localization.Management.Contracts
{
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;

    /// <summary>
    /// A culture the service offers: its Windows LCID, which SetCurrentCulture takes, and its name (such as en-US).
    /// </summary>
    [DataContract(Name = "cultureNameInfo", Namespace = ContractNamespace.V_2010_05)]
    public class CultureNameInfo
    {
        [DataMember(Name = "lcid")]
        public int Lcid { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
