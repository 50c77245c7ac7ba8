/*
 * Settable record of a group: security identifier, name, description and status text.
 */
namespace Replay.Common.Contracts.WmiApi.UserAccounts
{
    public class UserAccountGroup
    {
        public string Sid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
    }
}
