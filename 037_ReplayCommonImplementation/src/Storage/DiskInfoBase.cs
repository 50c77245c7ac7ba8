/*
 * Describes one physical disk by querying its geometry and layout through the IWin32 wrapper once,
 * during construction, and deriving an Id from that layout. CollectDiskInformation fills in the
 * geometry, media type, disk number, partition style and signature. Capacity and BytesPerSector
 * then read through the stored geometry. Read-only and online state are not cached; each access
 * asks Win32 for the current disk attributes.
 */
using System;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Logging;

namespace Replay.Common.Implementation.Storage
{
    public abstract class DiskInfoBase : IDiskInfo
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        public Guid Id { get; protected set; }
        public string Name { get; protected set; }
        public uint Number { get; protected set; }
        public ulong Capacity => DiskGeometryInfo.Capacity;

        public ulong BytesPerSector => DiskGeometryInfo.BytesPerSector;

        public MediaType MediaType { get; protected set; }

        public PartitionStyle PartitionStyle { get; protected set; }

        public abstract bool IsDynamic { get; set; }

        public DiskLayoutInfo DiskLayoutInfo { get; protected set; }

        public DiskGeometryInfo DiskGeometryInfo { get; protected set; }

        public StorageBusType BusType { get; set; }

        public uint Signature { get; private set; }

        /// <summary>
        /// The constructor calls the virtual CollectDiskInformation, so an override in a derived
        /// class runs before that class's constructor body and cannot rely on the derived class's
        /// own fields. Win32 has to be assigned before that call.
        /// </summary>
        protected DiskInfoBase(string deviceName, IWin32 win32)
        {
            Name = deviceName;
            Win32 = win32;
            CollectDiskInformation();
        }

        public bool IsReadOnly => Win32.GetDiskAttributes(Name).HasFlag(DiskAttributes.ReadOnly);

        public bool IsOnline => !Win32.GetDiskAttributes(Name).HasFlag(DiskAttributes.Offline);

        protected IWin32 Win32 { get; set; }

        protected virtual void CollectDiskInformation()
        {
            try
            {
                DiskGeometryInfo = Win32.GetDiskGeometryInformation(Name);
                var diskGeometryInfo = DiskGeometryInfo;
                MediaType = diskGeometryInfo.MediaType;
                // ExtractDiskNumber throws ArgumentException, which the Win32ApiFailedException
                // handler below does not catch, so a bad device name propagates out of the
                // constructor.
                Number = ExtractDiskNumber();

                DiskLayoutInfo = Win32.GetDiskLayoutInformationEx(Name);
                if (DiskLayoutInfo != null)
                {
                    // For MBR, the 32-bit signature is kept and also hashed into Id. For GPT, the
                    // disk GUID becomes Id directly. Any other style leaves Id and Signature
                    // unchanged.
                    if (DiskLayoutInfo.PartitionStyle == PartitionStyle.MBR)
                    {
                        Signature = (DiskLayoutInfo as DiskLayoutInfoMbr).Signature;
                        Id = CalculateIdMbr(Signature);
                    }
                    else if (DiskLayoutInfo.PartitionStyle == PartitionStyle.GPT)
                    {
                        Id = CalculateIdGpt((DiskLayoutInfo as DiskLayoutInfoGpt).DiskId);
                    }

                    PartitionStyle = DiskLayoutInfo.PartitionStyle;
                }
                else
                {
                    // When no layout comes back, a placeholder whose style is Unknown keeps
                    // DiskLayoutInfo non-null for callers.
                    PartitionStyle = PartitionStyle.Unknown;
                    DiskLayoutInfo = new DiskLayoutInfo {PartitionStyle = PartitionStyle.Unknown};
                }
            }
            catch (Win32ApiFailedException e)
            {
                _logger.TraceException(e, "CollectDiskInformation has thrown an exception");
                // After a Win32 failure, geometry and layout are new empty objects, so Capacity
                // and BytesPerSector return the defaults of a fresh DiskGeometryInfo. Id,
                // Signature, Number and PartitionStyle keep whatever was set before the failure.
                MediaType = MediaType.Unknown;
                DiskGeometryInfo = new DiskGeometryInfo();
                DiskLayoutInfo = new DiskLayoutInfo();
            }
        }

        protected static Guid CalculateIdMbr(uint diskSignature)
        {
            // MD5 yields 16 bytes, exactly the size of a Guid, so the same 4-byte signature always
            // maps to the same Id. BitConverter uses machine byte order, so on a little-endian
            // machine 0x12345678 is hashed as 78 56 34 12.
            using (MD5 md5 = MD5.Create())
            {
                var bytes = BitConverter.GetBytes(diskSignature);
                return new Guid(md5.ComputeHash(bytes));
            }
        }

        protected static Guid CalculateIdGpt(Guid diskId)
        {
            return diskId;
        }

        protected virtual uint ExtractDiskNumber()
        {
            uint diskNumber = 0;
            // For example, "\\.\PhysicalDrive3" matches with group "3" and returns 3, and letter
            // case is ignored. A name with no digits after PhysicalDrive, or a number too large
            // for uint, throws instead.
            var diskNumberRegEx =
                new Regex("PhysicalDrive(\\d+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Match match = diskNumberRegEx.Match(Name);
            if (!match.Success || !uint.TryParse(match.Groups[1].Value, out diskNumber))
            {
                throw new ArgumentException(StorageLocalization.InvalidDiskNameFormat);
            }

            return diskNumber;
        }
    }
}
