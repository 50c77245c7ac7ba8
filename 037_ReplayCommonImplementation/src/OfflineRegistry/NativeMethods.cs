using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Text;

namespace Replay.Common.Implementation.OfflineRegistry
{
    [GeneratedCode("Manually", "N/A")]
    internal static class NativeMethods
    {
        public const uint REG_NONE                       = 0x00000000;
        public const uint REG_SZ                         = 0x00000001;
        public const uint REG_EXPAND_SZ                  = 0x00000002;
        public const uint REG_BINARY                     = 0x00000003;
        public const uint REG_DWORD                      = 0x00000004;
        public const uint REG_DWORD_BIG_ENDIAN           = 0x00000005;
        public const uint REG_LINK                       = 0x00000006;
        public const uint REG_MULTI_SZ                   = 0x00000007;
        public const uint REG_RESOURCE_LIST              = 0x00000008;
        public const uint REG_FULL_RESOURCE_DESCRIPTOR   = 0x00000009;
        public const uint REG_RESOURCE_REQUIREMENTS_LIST = 0x0000000a;
        public const uint REG_QWORD                      = 0x0000000b;
     
        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern void ORGetVersion(out uint pdwMajorVersion, out uint pdwMinorVersion);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint OROpenHive(string lpHivePath, out IntPtr phkResult);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORCreateHive(ref IntPtr phkResult);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORCloseHive(IntPtr Handle);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORSaveHive(IntPtr Handle, string lpHivePath, uint dwOsMajorVersion, uint dwOsMinorVersion);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint OROpenKey(IntPtr Handle, string lpSubKeyName, out IntPtr phkResult);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORCloseKey(IntPtr Handle);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORCreateKey(IntPtr Handle, string lpSubKey, string lpClass, uint dwOptions,
                                              IntPtr pSecurityDescriptor, out IntPtr phkResult, out uint pdwDisposition);
    
        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORDeleteKey(IntPtr Handle, string lpSubKey);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORQueryInfoKey(
            IntPtr Handle,
            StringBuilder lpClass,
            ref uint lpcClass,
            ref uint lpcSubKeys,
            ref uint lpcMaxSubKeyLen,
            ref uint lpcMaxClassLen,
            ref uint lpcValues,
            ref uint lpcMaxValueNameLen,
            ref uint lpcMaxValueLen,
            ref uint lpcbSecurityDescriptor,
            ref IntPtr lpftLastWriteTime
            );

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint OREnumKey(
            IntPtr Handle,
            uint dwIndex,
            StringBuilder lpName,
            ref uint lpcName,
            StringBuilder lpClass,
            ref uint lpcClass,
            ref IntPtr lpftLastWriteTime
            );

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORGetKeySecurity(IntPtr Handle, IntPtr SecurityInformation, byte[] pSecurityDescriptor, ref uint lpcbSecurityDescriptor);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORSetKeySecurity(IntPtr Handle, IntPtr SecurityInformation, byte[] pSecurityDescriptor);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORGetVirtualFlags(IntPtr Handle, ref uint pdwFlags);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORSetVirtualFlags(IntPtr Handle, uint dwFlags);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORDeleteValue(IntPtr Handle, string lpValueName);
        
        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORGetValue(IntPtr Handle, string lpSubKey, string lpValue, ref uint pdwType, IntPtr pvData, ref uint pcbData);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint ORSetValue(IntPtr Handle, string lpValueName, uint dwType, byte[] lpData, uint cbData);

        [DllImport("offreg.dll", CharSet = CharSet.Unicode)]
        public static extern uint OREnumValue(
            IntPtr Handle,
            uint dwIndex,
            StringBuilder lpValueName,
            ref uint lpcValueName,
            ref uint lpType,
            byte[] lpData,
            ref uint lpcbData
            );
    }
}
