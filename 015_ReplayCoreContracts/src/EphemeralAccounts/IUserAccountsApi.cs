/*
 * Local user and group operations: checking, creating and listing group members, creating users in
 * groups, and deleting users. It also exposes the maximum user-name length and whether the machine
 * is a domain controller.
 */
using System.Collections.Generic;

namespace Replay.Core.Contracts.EphemeralAccounts
{
    public interface IUserAccountsApi
    {
        uint MaxUserNameLength { get; }
        bool IsDomainController { get; }
        IEnumerable<string> GetUsersInGroup(string group);
        bool GroupExists(string name);
        void CreateGroup(string name);
        void CreateUser(string name, string password, IEnumerable<string> groups);
        void DeleteUser(string name);
    }
}
