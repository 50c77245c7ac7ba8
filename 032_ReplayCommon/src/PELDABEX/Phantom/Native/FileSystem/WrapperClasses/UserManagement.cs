using System;
using System.Collections.Generic;
using Replay.Common.PELDABEX.Phantom.Contracts.PELDABEXFileSystem;

namespace Replay.Common.PELDABEX.Phantom.Native.FileSystem.WrapperClasses
{
    /// <summary>
    /// A thin wrapper with no lock, no disposed state and no close call; every member calls the
    /// native user handle directly.
    /// </summary>
    public class UserManagement 
        : IUserManagement
    {
        private readonly IntPtr _nativeUser;

        public UserManagement(IntPtr nativeUser)
        {
            _nativeUser = nativeUser;
        }

        /// <inheritdoc />
        public string CurrentUserName
        {
            get
            {
                string userName;
                PELDABEXMain.VerifyCallResult(NativeMethods.UserManagementGetName(out userName, _nativeUser), "User.GetName");
                return userName;
            }
        }

        /// <inheritdoc />
        public IEnumerable<string> Users
        {
            get
            {
                string[] userBuffer;
                uint size;
                PELDABEXMain.VerifyCallResult(NativeMethods.UserManagementGetUsers(out userBuffer, out size, _nativeUser), "User.GetUsers");
                // The size output is not used; the array is returned as it comes.
                return userBuffer;
            }
        }

        /// <inheritdoc />
        public void Add(string name, string password)
        {
            PELDABEXMain.VerifyCallResult(NativeMethods.UserManagementAdd(name, password, _nativeUser), "User.Add");
        }

        /// <inheritdoc />
        public void Remove()
        {
            // Reads the current name first, which is a second native call, and then removes that
            // user.
            PELDABEXMain.VerifyCallResult(NativeMethods.UserManagementRemove(CurrentUserName, _nativeUser), "User.Remove");
        }

        /// <inheritdoc />
        public void Remove(string userName)
        {
            PELDABEXMain.VerifyCallResult(NativeMethods.UserManagementRemove(userName, _nativeUser), "User.Remove");
        }

        /// <inheritdoc />
        public void SetPassword(string newPassword)
        {
            PELDABEXMain.VerifyCallResult(NativeMethods.UserManagementSetPassword(newPassword, _nativeUser), "User.SetPassword");
        }
    }
}
