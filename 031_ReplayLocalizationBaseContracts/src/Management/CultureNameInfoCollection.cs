namespace Replay.Localization.Management.Contracts
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Replay.Common.Contracts;

    /// <summary>
    /// The cultures the service offers.
    /// </summary>
    [CollectionDataContract(Name = "cultures", ItemName = "culture", Namespace = ContractNamespace.V_2010_05)]
    public class CultureNameInfoCollection : Collection<CultureNameInfo>
    {
    }
}
