using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.Win32Api
{
    /// <summary>
    /// Provides the interface to libaio which implements Posix asynchronous I/O.
    /// </summary>
    public static class LibAio
    {
        /// <summary>
        /// Defines a delegate which will be called when an asynchronous IO operation is complete.
        /// </summary>
        /// <param name="userContext">The context associated with the IO request.</param>
        public delegate void AioCompleteCallback(IntPtr userContext);

        /// <summary>
        /// Begins an asynchronous read.
        /// </summary>
        /// <param name="fd">The file handle to read from.</param>
        /// <param name="buffer">The buffer to read data into.</param>
        /// <param name="offset">The offset from the start of the file to begin reading data from in bytes.</param>
        /// <param name="length">The number of bytes to read.</param>
        /// <param name="callback">The function to be called when the requested read completes.</param>
        /// <param name="user_context">A context to be associated with the request, and passed back to the callback function.</param>
        /// <param name="aio_op">An opaque pointer representing the request that was generated. This value must be passed to aio_free when the request is completed to ensure all resources are appositely cleaned up. In the event that the request returns an error than the return value is undefined and should not be used.</param>
        /// <returns>
        /// Upon success, 0 shall be returned.
        /// Upon failure, an error number which is > 0 as specified in the errno.h header for the values EAGAIN, ENOMEM, and EINVAL shall be returned.        
        /// </returns>
        [DllImport("libaaaio", EntryPoint = "aio_start_read")]
        public static unsafe extern int StartRead(Int32 fd, byte* buffer, UInt64 offset, UInt64 length, IntPtr callback, IntPtr user_context, out IntPtr aio_op);

        /// <summary>
        /// Begins an asynchronous write.
        /// </summary>
        /// <param name="fd">The file handle to write to.</param>
        /// <param name="buffer">The buffer to write data from.</param>
        /// <param name="offset">The offset from the start of the file to begin writing data to in bytes.</param>
        /// <param name="length">The number of bytes to write.</param>
        /// <param name="callback">The function to be called when the requested read completes.</param>
        /// <param name="user_context">A context to be associated with the request, and passed back to the callback function.</param>
        /// <param name="aio_op">An opaque pointer representing the request that was generated. This value must be passed to aio_free when the request is completed to ensure all resources are appositely cleaned up. In the event that the request returns an error than the return value is undefined and should not be used.</param>
        /// <returns>
        /// Upon success, 0 shall be returned.
        /// Upon failure, an error number which is > 0 as specified in the errno.h header for the values EAGAIN, ENOMEM, and EINVAL shall be returned.        
        /// </returns>
        [DllImport("libaaaio", EntryPoint = "aio_start_write")]
        public static unsafe extern int StartWrite(Int32 fd, byte* buffer, UInt64 offset, UInt64 length, IntPtr callback, IntPtr user_context, out IntPtr aio_op);

        /// <summary>
        /// Deallocates all resources associated with an asynchronous IO request.
        /// </summary>
        /// <param name="aio_op">The request to free, having previously been returned either by a call to <see cref="StartRead"/> or <see cref="StartWrite"/>.</param>
        /// <returns>
        /// Upon success, 0 shall be returned.
        /// Upon failure, -1 shall be returned.
        /// </returns>
        [DllImport("libaaaio", EntryPoint = "aio_free")]
        public static extern Int32 Free(IntPtr aio_op);

        /// <summary>
        /// Gets the error status code for a request.
        /// </summary>
        /// <param name="aio_op">The request to obtain the error information from, having previously been returned either by a call to <see cref="StartRead"/> or <see cref="StartWrite"/>.</param>
        /// <returns>
        /// A number greater than 0 representing the error code for the request as specified in the errno.h header; alternatively zero shall be returned to indicate that no error occurred.        
        /// </returns>
        [DllImport("libaaaio", EntryPoint = "aio_get_error")]
        public static extern Int32 GetError(IntPtr aio_op);
    }
}
