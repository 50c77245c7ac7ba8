/*
 * Settable record of a user account: name, description, domain, local-account flag and status
 * text.
 */
namespace Replay.Common.Contracts.WmiApi.UserAccounts
{
    public class UserAccount
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Domain { get; set; }
        public bool IsLocalAccount { get; set; }
        public string Status { get; set; }
    }
}
