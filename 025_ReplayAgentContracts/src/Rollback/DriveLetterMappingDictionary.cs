namespace Replay.Agent.Contracts.Rollback
{
    #region usings

    using System;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata.Storage;

    #endregion

    /// <summary>
    ///     Defines a collection for a mapping between volume name and drive letter.
    /// </summary>
    [CollectionDataContract(Name = "driveLetterCollection", KeyName = "volume", ValueName = "drive", ItemName = "driveLetterMapping", Namespace = "http://vendor.example/management/api/2010/05")]
    [Serializable]
    public class DriveLetterMappingDictionary : System.Collections.Generic.Dictionary<VolumeName, string>
    {
    }
}
