/*
 * Wraps the Win32 WNetAddConnection2W and WNetCancelConnection2W calls behind INetworkDriveHelper,
 * to open and close connections to network shares with or without a local drive letter. Each
 * method builds its arguments and makes one native call. It turns a positive return code into a
 * Win32Exception carrying that code, and treats a zero result as success.
 */
using System;
using System.ComponentModel;
using Replay.Common.Contracts.NetworkAccess;

namespace Replay.Common.Implementation.NetworkAccess
{
    public class NetworkDriveHelper : INetworkDriveHelper
    {
        public void AddNetworkConnection( string shareName, string userName, string password )
        {
            NativeMethods.NetResource netResource = new NativeMethods.NetResource
            {
                dwType = NativeMethods.RESOURCETYPE_DISK, lpRemoteName = shareName
            };

            // The password comes before the user name here, matching the order of the native
            // parameters.
            int result = NativeMethods.WNetAddConnection2W( ref netResource, password, userName, NativeMethods.CONNECT_TEMPORARY );
            if ( result > 0 )
            {
                throw new Win32Exception( result );
            }
        }

        public void RemoveNetworkConnection( string shareName )
        {
            int result = NativeMethods.WNetCancelConnection2W( shareName, NativeMethods.CONNECT_UPDATE_PROFILE, 0 );
            if ( result > 0 )
            {
                throw new Win32Exception( result );
            }
        }

        public void MapDrive( string shareName, string localName, string userName, string password )
        {
            NativeMethods.NetResource netResource = new NativeMethods.NetResource
            {
                dwScope = NativeMethods.RESOURCE_GLOBALNET,
                dwType = NativeMethods.RESOURCETYPE_DISK,
                dwDisplayType = NativeMethods.RESOURCEDISPLAYTYPE_SHARE,
                dwUsage = NativeMethods.RESOURCEUSAGE_CONNECTABLE,
                lpRemoteName =  shareName,
                lpLocalName = localName
            };

            // The native call reads an empty password as "no password" but a null one as "use
            // default credentials", so empty input is sent as null rather than passed through.
            if ( string.IsNullOrEmpty( userName ) )
            {
                userName = null;
            }

            if ( string.IsNullOrEmpty( password ) )
            {
                password = null;
            }

            int result = NativeMethods.WNetAddConnection2W( ref netResource, password, userName, 0 );
            if ( result > 0 )
            {
                throw new Win32Exception( result );
            }
        }

        public void UnmapDrive( string localName, bool isForced )
        {
            // Convert.ToInt32 turns the flag into 1 for true and 0 for false, which is what the
            // native force argument takes.
            int result = NativeMethods.WNetCancelConnection2W( localName, 0, Convert.ToInt32( isForced ) );
            if ( result > 0 )
            {
                throw new Win32Exception( result );
            }
        }
    }
}
