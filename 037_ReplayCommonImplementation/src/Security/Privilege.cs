using System.Security.AccessControl;
using Mono.Unix.Native;

namespace Replay.Common.Implementation.Security
{
    /// <summary>
    /// A privilege of the process. On Linux a process holds no privileges by name: the superuser
    /// holds them all, so enabling one changes nothing and leaves nothing to revert.
    /// </summary>
    public sealed class Privilege
    {
        private readonly string _name;

        public Privilege(string name)
        {
            _name = name;
        }

        public bool NeedToRevert { get; private set; }

        /// <exception cref="PrivilegeNotHeldException">The process does not run as the superuser.</exception>
        public void Enable()
        {
            if (Syscall.geteuid() != 0)
            {
                throw new PrivilegeNotHeldException(_name);
            }
        }

        public void Revert()
        {
            NeedToRevert = false;
        }
    }
}
