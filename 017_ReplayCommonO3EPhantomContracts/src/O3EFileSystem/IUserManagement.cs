/*
 * Lists users and the current user, adds users, and removes users or sets passwords; Remove also
 * has a form with no user name.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using System.Collections.Generic;

    public interface IUserManagement
    {
        string CurrentUserName { get; }

        IEnumerable<string> Users { get; }

        void Add(string name, string password);

        void Remove();

        void Remove(string userName);

        void SetPassword(string newPassword);
    }
}
