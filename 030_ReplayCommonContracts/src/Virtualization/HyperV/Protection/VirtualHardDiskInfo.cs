using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text.RegularExpressions;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Virtualization.HyperV.Protection.V2012;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    /// <summary>
    /// Represents hyper-v virtual hard disk info
    /// </summary>
    public class VirtualHardDiskInfo : IVirtualHardDiskInfo
    {
        /// <summary>
        /// These fields are set only in constructors. The longer constructor can overwrite _format
        /// after the chained constructor has set it.
        /// </summary>
        private readonly string _parentPath;
        private readonly long _maxInternalSize;
        private readonly VirtualHardDiskFormat _format;
        private readonly VirtualHardDiskType _diskType;
        private readonly Guid _virtualDiskId;

        /// <summary>
        /// Constructs a new VirtualHardDiskInfo
        /// </summary>
        /// <param name="path">Virtual hard disk path</param>
        /// <param name="parentPath">Virtual hard disk parent path</param>
        /// <param name="maxInternalSize">Virtual hard disk max internal size</param>
        /// <param name="diskType">Virtual hard disk type</param>
        /// <param name="virtualDiskId">Virtual hard disk id</param>
        /// <param name="imageIsVhdSet">True if image format type is VHDS,false otherwise</param>
        /// <param name="isShared">True if is shared disk</param>
        /// <param name="isTempDifferencingDisk">True if it is temp disk</param>
        public VirtualHardDiskInfo(string path, string parentPath, long maxInternalSize, VirtualHardDiskType diskType, Guid virtualDiskId, bool imageIsVhdSet, bool isShared, bool isTempDifferencingDisk)
            : this(path, parentPath, maxInternalSize, diskType, virtualDiskId)
        {
            // This runs after the extension check in the chained constructor. A VHD set flag
            // overrides the format taken from the file extension, and false keeps that result.
            if (imageIsVhdSet)
            {
                _format = VirtualHardDiskFormat.VhdSet;
            }

            IsShared = isShared;
            IsTempDifferencingDisk = isTempDifferencingDisk;
        }

        /// <summary>
        /// Constructs a new VirtualHardDiskInfo
        /// </summary>
        /// <param name="path">Virtual hard disk path</param>
        /// <param name="parentPath">Virtual hard disk parent path</param>
        /// <param name="maxInternalSize">Virtual hard disk max internal size</param>
        /// <param name="diskType">Virtual hard disk type</param>
        /// <param name="virtualDiskId">Virtual hard disk id</param>
        public VirtualHardDiskInfo(string path, string parentPath, long maxInternalSize, VirtualHardDiskType diskType, Guid virtualDiskId)
        {            
            // Shadow copy device paths get a \\?\GLOBALROOT prefix so they can be opened as Win32
            // paths. For example, "\Device\HarddiskVolumeShadowCopy3\vm.vhdx" becomes
            // "\\?\GLOBALROOT\Device\HarddiskVolumeShadowCopy3\vm.vhdx".
            Path = CorrectPath(path);
            _parentPath = CorrectPath(parentPath);
            _maxInternalSize = maxInternalSize;
            _diskType = diskType;
            _virtualDiskId = virtualDiskId;
            // OriginalPath starts as the corrected path. Later assignments to Path do not change
            // it.
            OriginalPath = Path;
            // With a null path, Path and OriginalPath stay null and _format keeps the default
            // VirtualHardDiskFormat value.
            if (path == null)
            {
                return;
            }

            // The comparison ignores case. Differencing files (.avhd, .avhdx) map to the same
            // format as their base files.
            switch (System.IO.Path.GetExtension(path).ToUpperInvariant())
            {
            case ".VHD":
            case ".AVHD":
                _format = VirtualHardDiskFormat.Vhd;
                break;

            case ".VHDX":
            case ".AVHDX":
                _format = VirtualHardDiskFormat.Vhdx;
                break;

            case ".VHDS":
                _format = VirtualHardDiskFormat.VhdSet;
                break;
            default:
                _format = VirtualHardDiskFormat.Unknown;
                break;
            }
        }

        /// <summary>
        /// Gets or sets virtual hard disk changes bitmap
        /// </summary>
        public IBitmap ChangesBitmap
        {
            get
            {
                // Returns null while no protected file is attached.
                return ProtectedFile != null ? ProtectedFile.ChangesBitmap : null;
            }
            set
            {
                ProtectedFile.ChangesBitmap = value;                
            }
        }

        /// <summary>
        /// Gets or sets the protected file
        /// </summary>
        public ProtectedFileInternal ProtectedFile { get; set; }

        /// <summary>
        /// Gets or sets value representing virtual hard disk path
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "This is path.")]
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets value representing virtual hard disk original path
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "This is path.")]
        public string OriginalPath { get; set; }

        /// <summary>
        /// Gets fie name
        /// </summary>
        public string FileName
        {
            get
            {
                return System.IO.Path.GetFileName(Path);
            }
        }

        /// <summary>
        /// Gets value representing virtual hard disk parent path
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "This is path.")]
        public string ParentPath
        {
            get
            {
                // A parent reported as a CSV device path is rebuilt on this disk's CSV prefix. For
                // example, Path "\\?\GLOBALROOT\Device\CSV{id}\vm\a.avhdx" and parent
                // "\Device\CSVVolume1\vm\b.vhdx" give "\\?\GLOBALROOT\Device\CSV{id}\vm\b.vhdx".
                // The prefix runs up to the first '}', and the tail starts at the parent's third
                // backslash.
                if (_parentPath != null &&
                    _parentPath.StartsWith("\\Device\\CSVVolume", StringComparison.OrdinalIgnoreCase) &&
                    Path.StartsWith("\\\\?\\GLOBALROOT\\Device\\CSV", StringComparison.OrdinalIgnoreCase))
                {
                    int csvPrefixEnd = Path.IndexOf("}", StringComparison.OrdinalIgnoreCase);
                    string csvPrefix = Path.Substring(0, csvPrefixEnd + 1);

                    int parentTailStart = NthIndexOf(_parentPath, "\\", 3);
                    string parentTail = _parentPath.Substring(parentTailStart, _parentPath.Length - parentTailStart);

                    return csvPrefix + parentTail;
                }
                return _parentPath;

            }
        }

        /// <summary>
        /// Gets value representing virtual hard disk max internal size
        /// </summary>
        public long MaxInternalSize
        {
            get { return _maxInternalSize; }
        }

        /// <summary>
        /// Gets or sets value representing virtual hard disk parent
        /// </summary>
        public IVirtualHardDiskInfo ParentVirtualHardDiskInfo { get; set; }

        /// <summary>
        /// Gets value representing virtual disk id
        /// </summary>
        public Guid VirtualDiskId
        {
            get { return _virtualDiskId; }
        }

        /// <summary>
        /// Gets virtual hard disk format
        /// </summary>
        public VirtualHardDiskFormat Format
        {
            get { return _format; }
        }

        /// <summary>
        /// Gets virtual hard disk type
        /// </summary>
        public VirtualHardDiskType DiskType
        {
            get { return _diskType; }
        }

        /// <summary>
        /// Gets whether this virtual hard disk is shared
        /// </summary>
        public bool IsShared { get; }

        /// <summary>
        /// Gets whether the virtual hard disk is temp differencing disk
        /// </summary>
        public bool IsTempDifferencingDisk { get; }

        /// <summary>
        /// Provides string representation of virtual hard disk info class
        /// </summary>
        /// <returns>String representation of virtual hard disk info class</returns>
        public override string ToString()
        {
            // Returns Path, which is null when the object was built with a null path.
            return Path;
        }

        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "This is path.")]
        private static string CorrectPath(string path)
        {
            if (path == null)
            {
                return null;
            }

            return path.StartsWith("\\Device\\HarddiskVolumeShadowCopy", StringComparison.OrdinalIgnoreCase) ? path.Insert(0, "\\\\?\\GLOBALROOT") : path;
        }

        /// <summary>
        /// Returns the index of the nth occurrence of value, or -1 when there are fewer than n. The
        /// lazy ".*?" makes each repetition stop at the next occurrence, and n must be at least 1.
        /// </summary>
        private static int NthIndexOf(string target, string value, int n)
        {
            Match m = Regex.Match(target, "((" + Regex.Escape(value) + ").*?){" + n + "}");

            if (m.Success)
            {
                return m.Groups[2].Captures[n - 1].Index;
            }
          
            return -1;
        }
    }
}
