/*
 * A disk that passes copy requests straight to a Linux reader; the constructor casts the reader,
 * so a non-null reader of any other type throws InvalidCastException during construction.
 */
using System;
using System.IO;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Win32Api.NativeTypes;
using Replay.Common.Implementation.Win32Api;

namespace Replay.Common.Implementation.Storage
{
    public class LinuxStorageDisk : NativeDisk
    {
        private readonly LinuxIOReader _reader;

        public LinuxStorageDisk(INativeIOReader reader) : base(reader)
        {
            _reader = (LinuxIOReader) reader;
        }


        public override void ReadAndCopy(UInt64 readOffset, UInt64 length, BinaryWriter destination)
        {
            _reader.ReadAndCopy(readOffset, length, destination);
        }
    }
}
