/*
 * A disposable account's user name, password and domain, exposed as read-only strings.
 */
using System;

namespace Replay.Core.Contracts.EphemeralAccounts
{
    public interface IEphemeralAccount : IDisposable
    {
        String UserName { get; }
        String Password { get; }
        String Domain { get; }
    }
}
