/*
 * Serializes a .NET object graph into a registry hive file on disk through the offline registry
 * (OR*) functions, without loading the hive into the live registry. WriteObject opens the hive and
 * opens or creates the target key. WriteObjectData then walks the object recursively: byte arrays,
 * numbers, enums and bools become binary, DWORD or QWORD values; strings and a few value types
 * become string values; lists and DataMember-marked objects become subkeys. The hive is saved to a
 * side file that then replaces the original. Every opened key and the hive are closed in finally
 * blocks, and native failures are rewrapped at the public entry point.
 */
using Replay.Common.Contracts.OfflineRegistry;
using Replay.Logging;
using Replay.Localization.Base.Contracts;
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections;
using System.Xml;

namespace Replay.Common.Implementation.OfflineRegistry
{
    public class OfflineRegistryWriter : IOfflineRegistryWriter
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Status codes returned by the OR* calls: success, key not found (which triggers key
        /// creation) and end of enumeration in DeleteKey.
        /// </summary>
        private const int ErrorSuccess = 0;
        private const int ErrorFileNotFound = 2;
        private const int ErrorNoMoreItems = 259;
        /// <summary>
        /// Registry value type codes passed to ORSetValue: REG_SZ, REG_BINARY, REG_DWORD and
        /// REG_QWORD.
        /// </summary>
        private const uint RegistryValueTypeString = 1;
        private const uint RegistryValueTypeBinary = 3;
        private const uint RegistryValueTypeDword = 4;
        private const uint RegistryValueTypeQword = 11;
        /// <summary>
        /// OS version pair handed to ORSaveHive, which selects the hive format written to disk.
        /// </summary>
        private readonly uint _majorSystemVersion;
        private readonly uint _minorSystemVersion;

        public OfflineRegistryWriter(uint majorSystemVersion, uint minorSystemVersion)
        {
            _majorSystemVersion = majorSystemVersion;
            _minorSystemVersion = minorSystemVersion;
        }

        /// <summary>
        /// Converts any Win32Exception from the native calls into a localized
        /// InvalidOperationException that carries the exception's ErrorCode and keeps the original
        /// as its inner exception. Other exceptions, such as FileNotFoundException, pass through
        /// unchanged.
        /// </summary>
        public void WriteObject(string hiveFilePath, string registryKeyPath, string objectName, object instance)
        {
            try
            {
                WriteObjectInternal(hiveFilePath, registryKeyPath, objectName, instance);
            }
            catch (Win32Exception win32Ex)
            {
                throw new InvalidOperationException(SafeFormatter.Format(OfflineRegistryLocalization.Culture, OfflineRegistryLocalization.OfflineRegistryLibraryCallHasFailedWithWinErrorCode, win32Ex.ErrorCode), win32Ex);
            }
        }

        private void WriteObjectInternal(string hiveFilePath, string registryKeyPath, string objectName, object instance)
        {
            // Checked up front so that a missing hive yields FileNotFoundException instead of a
            // native error code.
            if (!File.Exists(hiveFilePath))
            {
                throw new FileNotFoundException(OfflineRegistryLocalization.RegistryHiveFileHasNotBeenFound, hiveFilePath);
            }

            IntPtr hiveHandle;
            var returnCode = NativeMethods.OROpenHive(hiveFilePath, out hiveHandle);
            if (returnCode != ErrorSuccess)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "OROpenHive failed");
            }

            // Once the hive is open, this try/finally makes ORCloseHive run even if opening the
            // key, writing or saving throws.
            try
            {
                IntPtr keyHandle;
                returnCode = NativeMethods.OROpenKey(hiveHandle, registryKeyPath, out keyHandle);
                // Read immediately after OROpenKey, before any other interop call can overwrite
                // the thread's last-error value.
                var error = Marshal.GetLastWin32Error();
                if (returnCode != ErrorSuccess)
                {
                    // Only a missing key is recovered from, by creating the full key path; any
                    // other open failure aborts the write.
                    if (returnCode == ErrorFileNotFound)
                    {
                        // Key is not found, and we need to create the key.
                        uint pdwDisposition;
                        returnCode = NativeMethods.ORCreateKey(hiveHandle, registryKeyPath, null, 0, IntPtr.Zero, out keyHandle, out pdwDisposition);
                        if (returnCode != ErrorSuccess)
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error(), "ORCreateKey failed");
                        }
                    }
                    else
                    {
                        throw new Win32Exception(error, "OROpenKey failed");
                    }
                }

                try
                {
                    // All values go into the in-memory hive behind hiveHandle first; nothing
                    // reaches disk until ORSaveHive.
                    WriteObjectData(keyHandle, objectName, instance);

                    // Save the modified hive.
                    // First save to new separate file, then overwrite the original one.
                    string newHiveFilePath = hiveFilePath + "_new";
                    // File.Delete does nothing when the file is absent. Clearing a leftover side
                    // file from an earlier failed run gives ORSaveHive a fresh target, since it
                    // does not overwrite an existing file.
                    File.Delete(newHiveFilePath);
                    returnCode = NativeMethods.ORSaveHive(hiveHandle, newHiveFilePath, _majorSystemVersion, _minorSystemVersion);
                    if (returnCode != ErrorSuccess)
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error(), "ORSaveHive failed");
                    }

                    // File.Replace moves the saved side file onto the original path and removes
                    // the side file; with a null backup path no copy of the previous hive is kept.
                    File.Replace(newHiveFilePath, hiveFilePath, null);
                }
                finally
                {
                    // Runs before the outer finally, so the key handle is released before the hive
                    // that owns it is closed. Close results are only logged, never thrown.
                    returnCode = NativeMethods.ORCloseKey(keyHandle);
                    _logger.Debug("ORCloseKey executed with code '{0}'", returnCode);
                }
            }
            finally
            {
                returnCode = NativeMethods.ORCloseHive(hiveHandle);
                _logger.Debug("ORCloseHive executed with code '{0}'", returnCode);
            }
        }

        /// <summary>
        /// Dispatches on the runtime type of instance, which must be non-null because GetType on
        /// null throws NullReferenceException. Each branch writes one value or subkey named
        /// objectName under parentKeyHandle. Types that match no branch, such as decimal or other
        /// structs, and arrays whose element type is not byte write nothing.
        /// </summary>
        private static void WriteObjectData(IntPtr parentKeyHandle, string objectName, object instance)
        {
            var instanceType = instance.GetType();

            if (instanceType.IsArray)
            {
                _logger.Debug("Write array to registry");
                // Handle only byte[] array
                if (instanceType.GetElementType() == typeof(byte))
                {
                    // Logs the bytes as two-digit hex, so bytes 10 and 255 appear as "0A,FF".
                    _logger.Debug("Write {0} key with value {{ {1} }} to registry", objectName, string.Join(",", ((byte[])instance).Select(x => x.ToString("X2", CultureInfo.InvariantCulture))));
                    WriteData((byte[])instance, parentKeyHandle, objectName, RegistryValueTypeBinary);
                }
            }
            else if (instanceType.IsEnum)
            {
                // Enums are stored as a REG_DWORD of their numeric value; an enum value outside
                // the int range makes Convert.ToInt32 throw OverflowException.
                int intValue = Convert.ToInt32(instance, CultureInfo.InvariantCulture);
                WriteInt(parentKeyHandle, objectName, intValue);
            }
            else if (instanceType.IsPrimitive)
            {
                if (instanceType == typeof(bool))
                {
                    WriteInt(parentKeyHandle, objectName, (bool)instance ? 1 : 0);
                }
                else if (instanceType == typeof(int) || instanceType == typeof(uint) || instanceType == typeof(byte) || instanceType == typeof(short) || instanceType == typeof(ushort))
                {
                    // All these widths fit a REG_DWORD, except that a uint above 2147483647 makes
                    // Convert.ToInt32 throw OverflowException instead of wrapping.
                    WriteInt(parentKeyHandle, objectName, Convert.ToInt32(instance, CultureInfo.InvariantCulture));
                }
                else if (instanceType == typeof(long) || instanceType == typeof(ulong))
                {
                    // Stored as REG_QWORD; a ulong above long.MaxValue likewise throws
                    // OverflowException.
                    WriteLong(parentKeyHandle, objectName, Convert.ToInt64(instance, CultureInfo.InvariantCulture));
                }
                else
                {
                    // Write primitive types that have not been covered above as string on registry.
                    WriteString(parentKeyHandle, objectName, instance.ToString());
                }
            }
            else if (instanceType == typeof(Uri) ||
                instanceType == typeof(TimeSpan) ||
                instanceType == typeof(Guid) ||
                instanceType == typeof(DateTime) ||
                instanceType == typeof(string))
            {
                string valueAsString;
                if (instanceType == typeof(DateTime))
                {
                    // DateTime uses the XML round-trip form, so its Kind (UTC, local or
                    // unspecified) is kept in the text suffix.
                    valueAsString = XmlConvert.ToString((DateTime)instance, XmlDateTimeSerializationMode.RoundtripKind);
                }
                else
                {
                    // Uri, TimeSpan, Guid and string use their own ToString output.
                    valueAsString = instance.ToString();
                }
                WriteString(parentKeyHandle, objectName, valueAsString);
            }
            else if (instanceType.IsClass)
            {
                // Check if it is a list.
                IList collection = instance as IList;
                // Any class implementing IList becomes a subkey of indexed entries; every other
                // class is written property by property. Arrays never reach here because the first
                // branch catches them.
                if (collection != null)
                {
                    WriteList(parentKeyHandle, objectName, collection);
                }
                else
                {
                    WriteComplexObject(parentKeyHandle, objectName, instance);
                }
            }
        }

        /// <summary>
        /// Replaces the subkey objectName with a fresh one that holds the object's DataMember
        /// properties, so values from an earlier write do not linger.
        /// </summary>
        private static void WriteComplexObject(IntPtr parentKeyHandle, string objectName, object instance)
        {
            var instanceType = instance.GetType();
            IntPtr keyHandle = IntPtr.Zero;
            try
            {
                var returnCode = NativeMethods.OROpenKey(parentKeyHandle, objectName, out keyHandle);
                if (returnCode == ErrorSuccess)
                {
                    // DeleteKey removes the whole existing subtree and closes this handle itself;
                    // the same variable is then reused for the newly created key.
                    DeleteKey(keyHandle);
                }
                uint disposition;
                returnCode = NativeMethods.ORCreateKey(parentKeyHandle, objectName, null, 0, IntPtr.Zero, out keyHandle, out disposition);
                if (returnCode != ErrorSuccess)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "ORCreateKey failed");
                }

                // Write default key with class full name.
                WriteString(keyHandle, string.Empty, instance.GetType().FullName);

                // GetProperties returns the public properties. Only those carrying
                // DataMemberAttribute are written, each recursively as a value or subkey named
                // after the property.
                foreach (var property in instanceType.GetProperties())
                {
                    // only write property that is decorated with DataMemberAttribute
                    if (property.GetCustomAttributes(true)
                        .Any(x => x is DataMemberAttribute))
                    {
                        var value = property.GetValue(instance, null);
                        // Null properties are skipped and leave no value; because the key was
                        // recreated, no stale value from an earlier write survives either.
                        if (value != null)
                        {
                            WriteObjectData(keyHandle, property.Name, value);
                        }
                    }
                }
            }
            finally
            {
                // Also runs when ORCreateKey or a nested write fails.
                var returnCode = NativeMethods.ORCloseKey(keyHandle);
                _logger.Debug("ORCloseKey executed with code '{0}'", returnCode);
            }
        }

        /// <summary>
        /// Writes a REG_SZ value; an empty name targets the key's default value.
        /// </summary>
        private static void WriteString(IntPtr parentKeyHandle, string name, string value)
        {
            WriteData(StringToByteArray(value), parentKeyHandle, name, RegistryValueTypeString);
        }

        /// <summary>
        /// REG_DWORD data is the 4 bytes BitConverter produces in the machine's byte order.
        /// </summary>
        private static void WriteInt(IntPtr parentKeyHandle, string name, int value)
        {
            WriteData(BitConverter.GetBytes(value), parentKeyHandle, name, RegistryValueTypeDword);
        }

        /// <summary>
        /// REG_QWORD data is the 8 bytes from BitConverter.
        /// </summary>
        private static void WriteLong(IntPtr parentKeyHandle, string name, long value)
        {
            WriteData(BitConverter.GetBytes(value), parentKeyHandle, name, RegistryValueTypeQword);
        }

        /// <summary>
        /// Common sink for every value write. The byte count passed is the whole array, so string
        /// data includes its terminator.
        /// </summary>
        private static void WriteData(byte[] byteData, IntPtr parentKeyHandle, string name, uint valueType)
        {
            var returnCode = NativeMethods.ORSetValue(parentKeyHandle, name, valueType, byteData, (uint)byteData.Length);
            if (returnCode != ErrorSuccess)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "ORSetValue failed");
            }
        }

        /// <summary>
        /// Creates or opens the subkey name, stores the list's type name as its default value, then
        /// writes each item under its index. A List&lt;int&gt; holding 5 and 7 yields DWORD values
        /// "0" = 5 and "1" = 7, while class items become subkeys "0", "1" and so on.
        /// </summary>
        private static void WriteList(IntPtr parentKeyHandle, string name, IList list)
        {
            IntPtr keyHandle = IntPtr.Zero;
            uint disposition;
            var returnCode = NativeMethods.ORCreateKey(parentKeyHandle, name, null, 0, IntPtr.Zero, out keyHandle, out disposition);
            if (returnCode != ErrorSuccess)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "ORCreateKey failed");
            }

            // Write default key with class full name.
            WriteString(keyHandle, string.Empty, list.GetType().FullName);
            try
            {
                for (int index = 0; index < list.Count; index++)
                {
                    var item = list[index];
                    // Invariant culture keeps index names as plain digits; a null item throws
                    // inside WriteObjectData.
                    WriteObjectData(keyHandle, index.ToString(CultureInfo.InvariantCulture), item);
                }
            }
            finally
            {
                returnCode = NativeMethods.ORCloseKey(keyHandle);
                _logger.Debug("ORCloseKey executed with code '{0}'", returnCode);
            }
        }

        /// <summary>
        /// Recursively deletes the key behind keyHandle and all of its subkeys, then closes the
        /// handle in finally; callers hand ownership of the handle to this method.
        /// </summary>
        private static void DeleteKey(IntPtr keyHandle)
        {
            try
            {
                while (true)
                {
                    // nameLength is reset on each pass because OREnumKey overwrites it with the
                    // length of the name it returned.
                    StringBuilder key = new StringBuilder(1024);
                    uint nameLength = (uint)key.Capacity;
                    // Enumeration restarts at index 0 on every pass: the child found there is
                    // deleted by the recursive call, so the next remaining child moves to index 0
                    // until OREnumKey reports no more items.
                    uint index = 0;
                    uint classLength = 0;
                    IntPtr lastWriteTime = IntPtr.Zero;
                    var returnCode = NativeMethods.OREnumKey(keyHandle, index++, key, ref nameLength, null, ref classLength, ref lastWriteTime);
                    if (returnCode != ErrorSuccess && returnCode != ErrorNoMoreItems)
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error(), "OREnumKey failed");
                    }

                    if (returnCode == ErrorSuccess)
                    {
                        IntPtr childKey;
                        returnCode = NativeMethods.OROpenKey(keyHandle, key.ToString(), out childKey);
                        if (returnCode != ErrorSuccess)
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error(), "OROpenKey failed");
                        }
                        // The recursive call deletes childKey and closes it.
                        DeleteKey(childKey);
                    }
                    if (returnCode == ErrorNoMoreItems)
                    {
                        break;
                    }
                }

                // With a null subkey name, ORDeleteKey deletes the key the handle refers to, which
                // has no subkeys left at this point.
                var result = NativeMethods.ORDeleteKey(keyHandle, null);
                if (result != ErrorSuccess)
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "ORDeleteKey failed");
                }
            }
            finally
            {
                var returnCode = NativeMethods.ORCloseKey(keyHandle);
                _logger.Debug("ORCloseKey executed with code '{0}'", returnCode);
            }
        }

        /// <summary>
        /// Encodes the string as UTF-16LE and appends a two-byte zero terminator, as REG_SZ data
        /// expects. "AB" becomes 41 00 42 00 00 00, six bytes.
        /// </summary>
        private static byte[] StringToByteArray(string str)
        {
            var byteArray = Encoding.Unicode.GetBytes(str);

            // adding \0 to the end of byte array.
            byte[] byteArrayWithZero = new byte[byteArray.Length + 2];
            byteArray.CopyTo(byteArrayWithZero, 0);
            return byteArrayWithZero;
        }
    }
}
