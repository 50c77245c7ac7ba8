using System.Collections.Generic;

namespace Cloud.DRaaS.Common.Contracts.Nas
{
    /// <summary>
    /// Key that the data of a file is encrypted with.
    /// </summary>
    public interface IEncryptionKey
    {
        IList<byte> Data { get; }
    }
}
