using System;
using System.Linq;
using System.Security.Authentication;
using Mono.Unix;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.Agent.Management.Authentication.PAM;
using System.Configuration;


namespace Replay.Agent.Management.Authentication
{
    /// <summary>
    /// The simplest of all Logins . . . a BasicAthentication uses the Unix (or Windows) account login/password to protect the Web/REST interface.
    /// </summary>
    public class BasicAuthenticator: IServiceHostAuthenticator
    {
        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private readonly ISystemBasicAuthenticator _systemBasicAuthenticator;
        private readonly Lazy<string[]> _allowedGroups;

        /// <summary>
        /// The authenticator method called by the management service. This method needs to match the signature defined by <see cref="Authentication"/>
        /// </summary>
        public Func<IManagementService, string, string, bool> Authenticator {
            // Hands out the private method as a delegate, so every call goes through the root
            // refusal and the group check below.
            get{ return BasicAuthentication;}}

        public BasicAuthenticator(ISystemBasicAuthenticator systemBasicAuthenticator)
        {
            _systemBasicAuthenticator = systemBasicAuthenticator;
            // Lazy so app settings are read once, on the first login that passes the password
            // check, and not when the object is built.
            _allowedGroups = new Lazy<string[]>(InitializeAllowedGroups);
        }

        private bool BasicAuthentication (IManagementService service, string userName, string password)
        {
            // Overwritten on every path that returns a value, so this starting value is never what
            // gets returned.
            bool authenticated = true;

            _logger.Trace($"Attemting to auth user username {userName}");
            // last ditch effort to protect the root account
            if (userName == "root")
            {
                // Throws rather than returning false, so the caller sees an exception and not a
                // plain refusal. The match is exact, so "Root" or " root" passes this check.
                throw new System.Security.Authentication.AuthenticationException("Using root account is not allowed. Please, select another username");
            }

            try
            {
                // Throws ArgumentException for an unknown user name, which the catch below turns
                // into a false result.
                UnixUserInfo unixUser = new UnixUserInfo(userName);

                    // Mono's way of accessing the Unix (or Linux) single-sign-on ID & password.
                authenticated = _systemBasicAuthenticator.Authenticate(unixUser.UserName, password);
                if (authenticated)
                {
                    // The group check runs only after the password check succeeds, so an unknown
                    // or wrong password never reads the group configuration.
                    authenticated = IsMemberOfAllowedGroups(userName);
                    if (!authenticated)
                    {
                        _logger.Debug("User was not in one of the 'Allowed' groups, and therefore is not Authenticated");
                    }
                }

                // An exception from the group check or from the system authenticator other than
                // ArgumentException passes on to the caller.
                return authenticated;
            }
            catch (ArgumentException)
            {
                //This exception is thrown if UnixUserInfo constructor does not find user name.
                _logger.Debug($"Attempted to authorize with an invalid user name {userName}");
                //returning 'false' because this gets churned up into HTTP 403 message. This indicates unauthorized instead of 500 (Internal Server Error)
                return false;
            }
        }

        private bool IsMemberOfAllowedGroups(string userName)
        {
            GroupMembership groupMembership = new GroupMembership();
            // Reading Value for the first time runs InitializeAllowedGroups. Later calls reuse the
            // same array.
            bool isMemberOfGroups = groupMembership.IsUserInGroup(userName, _allowedGroups.Value);

            if (!isMemberOfGroups)
            {
                _logger.Trace("User must be a member of one of these groups: {0}",
                    string.Join(", ", _allowedGroups.Value));
            }
            return isMemberOfGroups;

        }

        private string[] InitializeAllowedGroups()
        {
            // A present but empty setting is not null, so it skips the default and yields one
            // empty group name.
            string groupText = ConfigurationManager.AppSettings["groupsAllowedProtection"];
            //groups sudo, admin, garnenor, and recovery are standard groups 
            if (null == groupText)
            {
                _logger.Warn("Configuration Error: No value was specified in app.config for 'allowedGroups'.  The default value will be used instead.");
                // Used only when the key is missing from app settings.
                groupText = "sudo, admin, garnenor, wheel, recovery";
            }
            // Entries keep their surrounding spaces, for example " admin". The matcher trims both
            // sides before comparing, so this still works.
            return groupText.Split(',');
        }
    }
}
