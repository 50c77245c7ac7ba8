using System;
using Mono.Unix.Native;
using Replay.Logging;

namespace Replay.Agent.Management.Authentication
{
    /// <summary>
    /// GroupMemberhsip class services the request DIRECTLY through Native Group Methods.
    /// It DOES NOT use the Specific RapidRecovery APIs in the PAM modeul.
    /// It DOES NOT use the (obsolete) UnixUserInfo class (from Mono.Unix).
    /// </summary>
    /// <remarks>
    /// used primarily to enforce update security.  (perhaps Volume Snapshots, and VM export, etc) 
    /// 
    /// This class is NOT intended to encapsulte ALL Group-Authentication-activities.  It is ONLY
    /// required to look up RR's Configured Groups.  This CONFIGURED data should have already been
    /// verified elsewhere for 'legitimacy'.
    /// </remarks>
    public class GroupMembership
    {
        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        
        public string[] GetGroupMemberships(string userName)
        {
            // The native call also returns the user's primary group, so results include it along
            // with supplementary groups.
            Group[] groups = GetGroupList(userName);
            string[] groupNames = new string[groups.Length];
            int index = 0;
            foreach (var group in groups)
            {
                groupNames[index++] = group.gr_name;
            }
            return groupNames;
        }

        public bool IsUserInGroup(string userName, params string[] groups)
        {
            if (userName == null || userName.Length == 0)
            {
                // Throws instead of returning false, so a caller must pass a non-empty name.
                throw new ArgumentOutOfRangeException("userName", "The userName must contain some data");
            }

            if (groups == null || groups.Length == 0)
            {
                // An empty list throws instead of returning false. InitializeAllowedGroups always
                // returns at least one entry, so this is not reached from BasicAuthenticator.
                throw new ArgumentOutOfRangeException("groups", "The list of groups to check must contain some data");
            }

            Group[] userGroups = GetGroupList(userName);

            // Checked first so the loops below run only when trace output is on.
            if (_logger.IsTraceEnabled)
            {
                _logger.Trace("Allowed groups:");
                foreach (var grp in groups)
                {
                    _logger.Trace("\tgroup='{0}'",grp);
                }
                _logger.Trace("User '{0}' is a member of these groups:",userName);
                foreach (var grp in userGroups)
                {
                    _logger.Trace("\tgroup: id='{0}', name='{1}'",grp.gr_gid,grp.gr_name);
                }
            }

            // Any one match is enough. Names are compared after trimming, and the comparison is
            // case-sensitive.
            foreach (var grp in groups)
            {
                // FindIndex gives -1 when nothing matches, so ">= 0" means the group was found.
                if (Array.FindIndex(userGroups, elem => elem.gr_name.Trim() == grp.Trim()) >= 0)
                {
                    _logger.Trace("Found user '{0}' as group member '{1}'", userName, grp);

                    return true;
                }
            }

            return false;
        }

        private Group[] GetGroupList(string userName)
        {
            return Syscall.getgrouplist(userName);
        }
    }
}
