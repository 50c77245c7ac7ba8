/*
 * Enable returns an IDisposable, so a named privilege can be scoped with using.
 */
namespace Replay.Common.Contracts.Security
{
    using System;

    public interface IPrivilegesWrapper
    {
        IDisposable Enable(PrivilegeName privilegeName);
    }
}
