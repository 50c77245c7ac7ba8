using System;
using System.Runtime.Serialization;

using Cloud.Common.Contracts.Common;
using Cloud.Common.Contracts.OnPremiseApps.RemoteCalls;

namespace Cloud.Common.Contracts.Commands
{
    /// <summary>
    /// Abstract class, representing command execution progress.
    /// </summary>
    [KnownType(typeof(RemoteCallResult))]
    [KnownType(typeof(SimpleCommandProgress))]
    [KnownType(typeof(FailedCommandProgress))]
    [DataContract(Namespace = Constants.Namespace)]
    [Serializable]
    public abstract class CommandProgress
    {
    }
}
