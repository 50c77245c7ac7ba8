/*
 * Wraps a native user handle that Session.UserManagement obtains. Each member calls the matching
 * native user function with the stored handle and passes the result code to
 * `O3EMain.VerifyCallResult`, so failures surface as exceptions. It holds no lock and no disposed
 * flag, and it never closes the handle.
 */
using System;
using System.Collections.Generic;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;

namespace Replay.Common.O3E.Phantom.Native.FileSystem.WrapperClasses
{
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
                O3EMain.VerifyCallResult(NativeMethods.UserManagementGetName(out userName, _nativeUser), "User.GetName");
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
                O3EMain.VerifyCallResult(NativeMethods.UserManagementGetUsers(out userBuffer, out size, _nativeUser), "User.GetUsers");
                // The native size count is ignored, and the array is returned without filtering.
                return userBuffer;
            }
        }

        /// <inheritdoc />
        public void Add(string name, string password)
        {
            O3EMain.VerifyCallResult(NativeMethods.UserManagementAdd(name, password, _nativeUser), "User.Add");
        }

        /// <inheritdoc />
        public void Remove()
        {
            // Makes two native calls: one reads the current user's name, and the other removes
            // that user, so a failure in either one throws.
            O3EMain.VerifyCallResult(NativeMethods.UserManagementRemove(CurrentUserName, _nativeUser), "User.Remove");
        }

        /// <inheritdoc />
        public void Remove(string userName)
        {
            O3EMain.VerifyCallResult(NativeMethods.UserManagementRemove(userName, _nativeUser), "User.Remove");
        }

        /// <inheritdoc />
        public void SetPassword(string newPassword)
        {
            // Sets the password through this handle, which the session opened for its current
            // user.
            O3EMain.VerifyCallResult(NativeMethods.UserManagementSetPassword(newPassword, _nativeUser), "User.SetPassword");
        }
    }
}
