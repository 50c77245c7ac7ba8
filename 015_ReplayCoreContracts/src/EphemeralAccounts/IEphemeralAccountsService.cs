/*
 * Service that creates a disposable IEphemeralAccount from a name hint and a requested password
 * length.
 */
using System;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.EphemeralAccounts
{
    public interface IEphemeralAccountsService : IService, IDisposable
    {
        IEphemeralAccount GenerateEphemeralAccount(string nameHint, uint passwordLength);
    }
}
