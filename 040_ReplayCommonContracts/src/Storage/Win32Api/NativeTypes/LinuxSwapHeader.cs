/*
 * Swap-area header laid out for byte-exact marshalling with Pack = 1. GenerateHeader sets the
 * version, the last page from the size, zero bad pages, the GUID with its first fields
 * byte-swapped, and one of two magic strings.
 */
using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Contracts.Storage.Win32Api.NativeTypes
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LinuxSwapHeader
    {
        public const uint PageSize = 4096u;

        public const uint CurrentVersion = 1u;

        /// <summary>
        /// The marshalled fields add up to 1024 + 12 + 16 + 3034 + 10 = 4096 bytes, one PageSize,
        /// so magic fills the last ten bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=1024, ArraySubType=UnmanagedType.U1)]
        public byte[] padding0;

        public uint version;

        public uint lastPage;

        public uint badPages;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst=16, ArraySubType=UnmanagedType.U1)]
        public byte[] guid;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x0bda, ArraySubType=UnmanagedType.U1)]
        public byte[] padding1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10, ArraySubType = UnmanagedType.U1)]
        public char[] magic;

        public void GenerateHeader(ulong sizeValue, Guid guidValue, bool useNewMagic = true)
        {
            version = LinuxSwapHeader.CurrentVersion;
            SetSwapSize(sizeValue);
            badPages = 0u;
            SetGuid(guidValue);
            magic = (useNewMagic ? "SWAPSPACE2" : "SWAP-SPACE").ToCharArray();
        }

        public void SetSwapSize(ulong value)
        {
            // Stores the index of the last whole page: 1 GiB gives 1073741824 / 4096 - 1 = 262143,
            // and integer division drops any partial trailing page.
            lastPage = (uint)(value / PageSize - 1);
        }

        public void SetGuid(Guid value)
        {
            guid = value.ToByteArray();
            ChangeUuidBytesOrder();
        }

        /// <summary>
        /// Guid.ToByteArray writes its first three fields little-endian; swapping bytes 0-3, 1-2,
        /// 4-5 and 6-7 puts them in big-endian order.
        /// </summary>
        private void ChangeUuidBytesOrder()
        {
            var tmp = guid[0];
            guid[0] = guid[3];
            guid[3] = tmp;

            tmp = guid[1];
            guid[1] = guid[2];
            guid[2] = tmp;

            tmp = guid[4];
            guid[4] = guid[5];
            guid[5] = tmp;

            tmp = guid[6];
            guid[6] = guid[7];
            guid[7] = tmp;
        }

    }
}
