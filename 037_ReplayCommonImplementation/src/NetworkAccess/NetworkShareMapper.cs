/*
 * Turns UNC paths into usable connections: it can map a share to a free local drive letter,
 * authenticate a share without a letter, unmap a drive, or test whether a share is writable. Each
 * path is split into its share root and the remainder, and the user name is prefixed with the
 * server name when it has no domain. The actual connect and disconnect calls go through the
 * injected INetworkDriveHelper. Known Win32 credential error codes are turned into
 * InvalidOperationException or MultipleConnectionsException, while other failures are logged and
 * rethrown. Write checks are serialised per instance by a lock.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.RegularExpressions;
using Replay.Common.Contracts.NetworkAccess;
using Replay.Common.Implementation.NetworkAccess;
using Replay.Common.Implementation.Utilities;
using Replay.Localization.Base.Contracts;
using Replay.Logging;

namespace Replay.Common.Implementation.NetworkAccess
{
    // ReSharper disable InconsistentNaming

    public class NetworkShareMapper : INetworkShareMapper
    {
        private readonly INetworkDriveHelper _networkDriveHelper;
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Used only by HasWritePermissions, so concurrent write checks on the same instance never
        /// create or delete test folders at the same time.
        /// </summary>
        private readonly object _syncCheckWritePermissions = new object();

        public NetworkShareMapper( INetworkDriveHelper networkDriveHelper )
        {
            _networkDriveHelper = networkDriveHelper;
        }

        public bool IsNetworkPath( string path )
        {
            try
            {
                // Relative or malformed input and null make the constructor throw, and every such
                // failure is reported as one localized ArgumentException. For example,
                // \\server\share gives true and C:\dir gives false.
                Uri myUri = new Uri( path );

                return myUri.IsUnc;
            }
            catch ( Exception )
            {
                throw new ArgumentException( NetworkAccessLocalization.InvalidPath );
            }
        }


        public string MapNetworkPathToLocalDrive( string networkPath, string userName, string password )
        {
            using ( NDC.Push( "MapNetworkPathToLocalDrive({0})", networkPath ) )
            {
                // The free letter is chosen before mapping, so the returned path starts with that
                // letter, for example Z:\.
                string availableDriveLetter = FindAvailableDriveLetter();
                return MapNetworkPathToLocalDriveInternal( networkPath, userName, password, availableDriveLetter );
            }
        }


        public void AuthenticateNetworkPath( string networkPath, string userName, string password )
        {
            // A null local drive makes a connection with no drive letter; the empty string
            // returned in that case is discarded.
            MapNetworkPathToLocalDriveInternal( networkPath, userName, password, null );
        }


        public bool UnmapNetworkPath( string localPath )
        {
            using ( NDC.Push( "UnmapNetworkPath({0})", localPath ) )
            {
                _logger.Debug( "Unmapping network path '{0}'", localPath );

                try
                {
                    // For Z:\dir\file.txt the root is Z:\; the colon sits at index 1, so the
                    // substring becomes Z:. A UNC root such as \\server\share has no colon and is
                    // passed unchanged.
                    string drive = Path.GetPathRoot( localPath );

                    if ( !string.IsNullOrEmpty( drive ) )
                    {
                        //This is required for Windows 2003 Server
                        int drivePathLength = drive.LastIndexOf( ':' );
                        if ( drivePathLength > 0 )
                        {
                            drive = drive.Substring( 0, drivePathLength + 1 );
                        }
                    }

                    // A null root falls back to the raw path; the forced flag cancels the
                    // connection even if files on it are open.
                    _networkDriveHelper.UnmapDrive( drive ?? localPath, true );

                    _logger.Debug( "Unmap completed successfully" );
                }
                catch ( System.ComponentModel.Win32Exception exc )
                {
                    // failed to unmap for any reason
                    _logger.WarnException( exc, "Failed to unmap network drive '{0}'", localPath );
                    return false;
                }
            }

            return true;
        }


        public bool HasWritePermissions( string networkPath, string userName, string password )
        {
            string shareName;
            string pathWithinShare;
            // Throws ArgumentException before the lock if the path is not a valid UNC path.
            ParseNetworkPath( networkPath, out shareName, out pathWithinShare );

            string testFolder = Path.Combine( networkPath, TestFolderName );
            DirectoryInfo directory = null;

            lock ( _syncCheckWritePermissions )
            {
                try
                {
                    // No local drive is given, so this only establishes a connection. A
                    // Win32Exception from it is not caught below and propagates to the caller.
                    _networkDriveHelper.MapDrive( shareName, null, GetFullyQualifiedNetworkUserName( networkPath, userName ), password );

                    if ( Directory.Exists( testFolder ) )
                    {
                        // A GUID in "N" format (32 hex digits) makes a fresh name, so an existing
                        // folder called wrtest is never reused and then deleted.
                        testFolder = Path.Combine( networkPath, TestFolderName + Guid.NewGuid().ToString( "N" ) );
                    }

                    // When the target path itself does not exist, creating it is the test. The
                    // DirectoryInfo then points at that path, and only that leaf folder is deleted
                    // afterwards.
                    directory = Directory.Exists( networkPath ) ? Directory.CreateDirectory( testFolder ) : Directory.CreateDirectory( networkPath );

                    return true;
                }
                catch ( UnauthorizedAccessException )
                {
                    return false;
                }
                catch ( IOException )
                {
                    return false;
                }
                finally
                {
                    // Runs whether the result is true or false. The directory stays null if
                    // nothing was created, which makes the cleanup a no-op.
                    DeleteFolderIgnoringErrors( directory );
                }
            }
        }


        private string MapNetworkPathToLocalDriveInternal( string networkPath, string userName, string password, string localDrive )
        {
            using ( NDC.Push( "MapNetworkPathToLocalDriveInternal({0})", networkPath ) )
            {
                _logger.Debug( "Mapping network path '{0}' to a local drive", networkPath );

                string shareName;
                string pathWithinShare;
                // Parsing sits outside the try, so an invalid path surfaces as ArgumentException
                // without the mapping error log below.
                ParseNetworkPath( networkPath, out shareName, out pathWithinShare );

                _logger.Debug( "Parsed network path into components share={0}, path={1}", shareName, pathWithinShare );

                string fullyQualifiedNetworkUserName = null;

                try
                {
                    fullyQualifiedNetworkUserName = GetFullyQualifiedNetworkUserName( networkPath, userName );

                    // map the share to the local drive
                    _networkDriveHelper.MapDrive( shareName, localDrive, fullyQualifiedNetworkUserName, password );
                }
                catch ( System.ComponentModel.Win32Exception ex )
                {
                    switch ( ex.NativeErrorCode )
                    {
                        // Both codes are reported as one user-or-password error that adds a hint
                        // to specify the domain, keeping the Win32Exception as the inner
                        // exception.
                        case ErrorInvalidPassword:
                        case ErrorUnknownUserOrBadPassword:
                            InvalidOperationException newEx = new InvalidOperationException( String.Format( NetworkAccessLocalization.Culture, "{0}.{1}{2}", NetworkAccessLocalization.UserOrPasswordError, Environment.NewLine, NetworkAccessLocalization.SpecifyDomainName ), ex );
                            _logger.ErrorException( newEx, "Error mapping share '{0}' to local drive '{1}' using '{2}' username", shareName, localDrive, fullyQualifiedNetworkUserName );
                            throw newEx;
                        case ErrorSessionCredentialConflict:
                            _logger.ErrorException( ex, "Multiple connections error occurred while trying to map share {0} using '{1}' username", shareName, fullyQualifiedNetworkUserName );
                            throw new MultipleConnectionsException( NetworkAccessLocalization.MultipleConnectionsErrorMessage, ex );
                        default:
                            _logger.ErrorException( ex, "Error mapping share '{0}' to local drive '{1}'", shareName, localDrive );
                            // A bare throw rethrows the original Win32Exception with its stack
                            // trace intact.
                            throw;
                    }
                }
                catch ( Exception ex )
                {
                    _logger.ErrorException( ex, "Error mapping share '{0}' to local drive '{1}'", shareName, localDrive );
                    throw;
                }

                // if we're mapping to a local drive, return the path to the requested path location
                // e.g. 
                //  networkPath = \\server\c$\directory\filename.txt,
                //  shareName   = \\server\c$\
                //  pathWithinShare = directory\filename.txt
                //  (map to D:\ drive)
                //  localPath = D:\directory\filename.txt
                if ( !String.IsNullOrEmpty( localDrive ) )
                {
                    string localPath;
                    if ( !string.IsNullOrEmpty( pathWithinShare ) )
                    {
                        //the path should not have any '\' at the begin 
                        var fixedPathWithinShare = pathWithinShare;
                        // Path.Combine returns the second argument alone when it is rooted, so a
                        // leading backslash would drop the drive letter. For example, D:\ and \dir
                        // combine to \dir.
                        if ( fixedPathWithinShare.StartsWith( "\\", StringComparison.OrdinalIgnoreCase ) )
                        {
                            fixedPathWithinShare = fixedPathWithinShare.Substring( 1 );
                        }

                        localPath = Path.Combine( localDrive + "\\", fixedPathWithinShare );
                    }
                    else
                    {
                        localPath = localDrive + "\\";
                    }

                    _logger.Debug( "Successfully mapped path.  Local path is '{0}'", localPath );

                    return localPath;
                }

                _logger.Debug( "Successfully authenticated network path '{0}'", networkPath );

                // Authentication-only calls (null or empty localDrive) reach this point and return
                // an empty string instead of a path.
                return String.Empty;
            }
        }


        private static void ParseNetworkPath( string networkPath, out string shareName, out string pathWithinShare )
        {
            try
            {
                UriSyntaxVerificationHelper.VerifyNetworkPath( networkPath );
            }
            catch ( ArgumentException ex )
            {
                // Rewraps the verification error with a localized message that includes the
                // original text and names networkPath as the parameter.
                throw new ArgumentException(SafeFormatter.Format(NetworkAccessLocalization.Culture,
                    NetworkAccessLocalization.TheSpecifiedPathIsNotUncPath, ex.Message), nameof(networkPath));
            }

            // For \\server\share\dir\f.txt the root is \\server\share. Skipping one extra
            // character removes the separator, leaving dir\f.txt. A path with just a trailing
            // backslash yields an empty remainder, not null.
            shareName = Path.GetPathRoot( networkPath );

            if ( networkPath.Length > shareName.Length )
            {
                pathWithinShare = networkPath.Substring( shareName.Length + 1 );
            }
            else
            {
                pathWithinShare = null;
            }
        }


        private static string FindAvailableDriveLetter()
        {
            string[] takenDrives = Environment.GetLogicalDrives();

            for ( char letter = 'z'; letter >= 'a'; letter-- )
            {
                // GetLogicalDrives returns entries such as C:\, so a letter counts as taken when
                // any entry starts with it, ignoring case. If Z and Y are in use, X: is returned.
                if ( !takenDrives.Any( x => x.StartsWith( letter.ToString( CultureInfo.InvariantCulture ), StringComparison.OrdinalIgnoreCase ) ) )
                {
                    return letter.ToString( CultureInfo.InvariantCulture ) + ":";
                }
            }

            // Reached only when all 26 letters, a included, are in use.
            throw new InvalidOperationException( NetworkAccessLocalization.ThereAreNoDriveLettersAvailableForMapping );
        }


        private static void DeleteFolderIgnoringErrors( DirectoryInfo directory )
        {
            if ( directory == null )
            {
                return;
            }

            // The full name is captured first so it can still be logged if the delete fails.
            string directoryPath = directory.FullName;

            try
            {
                directory.Delete( true );
            }
            catch ( Exception ex )
            {
                // Swallowing the error keeps a failed cleanup inside the finally from replacing
                // the write-check result.
                _logger.DebugException( ex, "Failed to delete folder {0}. This is a rare but expected problem.", directoryPath );
            }
        }

        /// <summary>
        /// get the fully qualified domain name for the given user name or null
        /// </summary> 
        /// <param name="networkPath">the network path for the network and the user</param>
        /// <param name="userName">the user name to make fully qualified </param> 
        /// <returns></returns>
        private static string GetFullyQualifiedNetworkUserName( string networkPath, string userName )
        {
            if (string.IsNullOrEmpty(networkPath))
            {
                throw new ArgumentNullException( NetworkAccessLocalization.TheSpecifiedPathIsNullOrEmpty );
            }

            // A non-UNC path or a null user name is returned unchanged; a relative path makes the
            // Uri constructor throw.
            if (new Uri( networkPath ).IsUnc && userName != null)
            {
                // Every ".\" occurrence is removed. For example, .\admin on \\fileserver\share\dir
                // becomes admin and then fileserver\admin, while CORP\bob already has a backslash
                // and is kept as is.
                userName = userName.Replace( ".\\", string.Empty );
                if (!userName.Contains( '\\' ))
                {
                    // The lazy group captures the text between the leading double backslash and
                    // the next backslash, which is the server name.
                    var networkDomainName = Regex.Match( networkPath, @"\\\\(.*?)\\" );
                    if (networkDomainName.Success)
                    {
                        userName = string.Format( CultureInfo.InvariantCulture, "{0}\\{1}", networkDomainName.Groups[1].Value, userName );
                    }
                }
            }

            return userName;
        }

        #region constants ========================================================

        // this is added as a local error code since Win32Exception.NativeErrorCode doesn't differentiate among some undesired scenarios
        public const int ErrorInvalidPassword = 86;
        /// <summary>
        /// Handled together with ErrorInvalidPassword in the catch switch of
        /// MapNetworkPathToLocalDriveInternal.
        /// </summary>
        public const int ErrorUnknownUserOrBadPassword = 1326;
        public const int ErrorSessionCredentialConflict = 1219;
        
        /// <summary>
        /// Base name of the probe folder created under the checked path; a GUID suffix is appended
        /// when a folder with this name already exists.
        /// </summary>
        private const string TestFolderName = "wrtest";
        
        #endregion constants =====================================================

        // ReSharper restore InconsistentNaming
    }
}
