/*
 * Wraps a native registry service handle for reading and writing registry values, either on this
 * machine or on a remote one reached with supplied credentials. Each constructor asks the native
 * API for a handle, passing the RegistryKeyLocalMachine selector, and throws if that fails. Every
 * later operation passes the handle along and turns a nonzero native result into an
 * O3ERegistryServiceException that names the failed function. EnumValues copies the native name
 * and value string blocks into managed tuples, then returns the memory to the native free
 * function. Dispose releases the handle once and only logs a failed destroy.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using Replay.Common.O3E.Phantom.Contracts.Internal;
using Replay.Logging;

namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    public class O3ERegistryService : IO3ERegistryService, IDisposable
    {
        private const int RegistryKeyLocalMachine = 0x04;
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Opaque native handle set by the constructors and passed to every native call until it is
        /// destroyed.
        /// </summary>
        private readonly IntPtr _nativeImplementation;
        private bool _disposed;

        public O3ERegistryService()
        {
            var errorCode = NativeMethods.O3EAPI_CreateRegistryServiceLocal(RegistryKeyLocalMachine, out _nativeImplementation);
            ThrowIfError(nameof(NativeMethods.O3EAPI_CreateRegistryServiceLocal), errorCode);
        }

        public O3ERegistryService(string machine, string domain, string user, string password)
        {
            // The native call takes the user before the domain, unlike this constructor's
            // parameter order.
            var errorCode = NativeMethods.O3EAPI_CreateRegistryServiceRemote(machine, user, domain, password, RegistryKeyLocalMachine, out _nativeImplementation);
            ThrowIfError(nameof(NativeMethods.O3EAPI_CreateRegistryServiceRemote), errorCode);
        }

        ~O3ERegistryService()
        {
            // The finalizer path only logs a warning; the native service is destroyed only through
            // Dispose().
            Dispose(false);
        }

        public unsafe IEnumerable<Tuple<string, string>> EnumValues(string path)
        {
            var result = new List<Tuple<string, string>>();
            var names = IntPtr.Zero;
            var values = IntPtr.Zero;
            var count = 0;
            // The native call returns two memory blocks, each holding count NUL-terminated UTF-16
            // strings packed back to back, one block for names and one for values, plus the count.
            var errorCode = NativeMethods.O3EAPI_RegistryServiceEnumValues(path, out names, out values, out count, _nativeImplementation);
            ThrowIfError(nameof(NativeMethods.O3EAPI_RegistryServiceEnumValues), errorCode);
            // The free call in finally runs only after a successful enumeration, because
            // ThrowIfError throws before the try when it fails.
            try
            {
                var charNames = (char*)names.ToPointer();
                var charValues = (char*)values.ToPointer();
                var namesIndex = 0;
                var valuesIndex = 0;
                while (count-- > 0)
                {
                    var nameLength = 0;
                    var readLength = 0;
                    // readLength counts the terminator and nameLength does not. For the block
                    // "ab\0c\0" the first pass yields "ab" and moves the index by 3 to "c".
                    while (charNames[namesIndex + readLength++] != 0)
                    {
                        nameLength++;
                    }

                    var name = new string(charNames, namesIndex, nameLength);
                    namesIndex += readLength;

                    nameLength = 0;
                    readLength = 0;

                    // Values are parsed the same way from their own block, with a separate index,
                    // so the i-th name pairs with the i-th value.
                    while (charValues[valuesIndex + readLength++] != 0)
                    {
                        nameLength++;
                    }

                    var value = new string(charValues, valuesIndex, nameLength);
                    valuesIndex += readLength;

                    result.Add(new Tuple<string, string>(name, value));
                }
            }
            finally
            {
                errorCode = NativeMethods.O3EAPI_FreeAfterRegistryServiceEnumValues(names, values);
                ThrowIfError(nameof(NativeMethods.O3EAPI_FreeAfterRegistryServiceEnumValues), errorCode);
            }

            return result;
        }

        public void SetValue(string path, string name, string value)
        {
            var errorCode = NativeMethods.O3EAPI_RegistryServiceSetValue(path, name, value, _nativeImplementation);
            ThrowIfError(nameof(NativeMethods.O3EAPI_RegistryServiceSetValue), errorCode);
        }

        public void CreateValue(string path, string name, string value, RegistryValueKind valueType)
        {
            // The RegistryValueKind is passed to the native side as its integer value.
            var errorCode = NativeMethods.O3EAPI_RegistryServiceCreateValue(path, name, value, (int)valueType, _nativeImplementation);
            ThrowIfError(nameof(NativeMethods.O3EAPI_RegistryServiceCreateValue), errorCode);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (!_disposed)
                {
                    // Destroy errors are logged as warnings rather than thrown, so Dispose does
                    // not fail, and _disposed stops a second destroy.
                    var errorCode = NativeMethods.O3EAPI_DestroyRegistryService(_nativeImplementation);
                    if (errorCode != 0)
                    {
                        _logger.Warn("O3EAPI_DestroyRegistryService finished with '{0}' error", errorCode);
                    }

                    _disposed = true;
                }
            }
            else
            {
                _logger.Warn("Registry service has not been properly disposed");
            }
        }

        /// <summary>
        /// Zero means success; any other code becomes an exception carrying the function name and
        /// code.
        /// </summary>
        private static void ThrowIfError(string functionName, int errorCode)
        {
            if (errorCode != 0)
            {
                throw new Contracts.Internal.O3ERegistryServiceException(functionName, errorCode);
            }
        }
    }
}
