/*
 * Defines the messages exchanged with an agent over a `Socket`: mount listing, header lookup,
 * volume-info queries and changed-block queries. Each class derived from `BelriNoDiskCommand` sets
 * `Command` and `Length` in its constructor. `CommandSize` adds up the wire size and
 * `SerializeBody` writes the fields in a fixed order. `DeserializeBody` checks the announced
 * length and then reads the same fields back in the same order, so the two methods must change
 * together. Numbers go through `BitConverter` in the host's byte order. The changed-block reply
 * stands apart and reads its pairs straight off the socket in chunks.
 */
namespace Replay.Common.Implementation.VirtualDiskDriver.BelrinoDiskDriver {
    using System;
    using System.CodeDom;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Security.Cryptography;

    /// <summary>
    /// Reply whose body is a two-byte item count, followed by two strings per item: volume GUID
    /// name, then drive letter.
    /// </summary>
    public class AAVDAgentListResponse : BelriNoDiskCommand {
        public AAVDAgentListResponse() {
            Command = AAVDAgentCommands.LIST_RESPONSE;
            // `response` is still null here, so the null check in `CommandSize` makes `Length`
            // just the header plus the two count bytes.
            Length = CommandSize();
            response = new List<AAVDAgentMountsListResponseItemType>();
        }

        public IList<AAVDAgentMountsListResponseItemType> response { get; private set; }

        /// <summary>
        /// Clears the list first, so a reused object holds only the items from this read; a body
        /// shorter than header plus two bytes is rejected before anything is received.
        /// </summary>
        public override void DeserializeBody(Socket sock, ulong len) {
            ulong pos = 0;
            response.Clear();
            if (len < sizeof(ushort) + HeaderSize()) {
                throw new SerializationException(
                    "Error deserialize ListResponse body: Error parsing list response");
            }

            byte[] numBytes = new byte[2];
            if (sock.Receive(numBytes, sizeof(ushort), SocketFlags.None) != sizeof(ushort)) {
                throw new SerializationException(
                    "Error deserialize ListResponse body: Error Receiving from socket");
            }

            var numItems = BitConverter.ToUInt16(numBytes, 0);
            // Each item carries two strings, and `CommandSize` counts each string as its length
            // plus 4, so an item needs at least 8 bytes; for example, 3 items require `len` of at
            // least 2 + 24 = 26.
            if (len < (uint)(sizeof(ushort) + numItems * sizeof(ushort) * 4)) {
                throw new SerializationException("Error deserialize ListResponse body: wrong length");
            }

            // `pos` now covers the count bytes, and each `DeserializeString` call moves it forward
            // and is checked against `len`.
            pos += 2;
            for (ushort i = 0; i < numItems; i++) {
                var resp = new AAVDAgentMountsListResponseItemType();
                DeserializeString(sock, ref resp._volumeGuidName, ref pos, len);
                DeserializeString(sock, ref resp._driveLetter, ref pos, len);
                response.Add(resp);
            }
        }

        /// <summary>
        /// For one item with name length 10 and drive letter length 2, the size is header + 2 + 14
        /// + 6 = header + 22.
        /// </summary>
        public override ulong CommandSize() {
            var sz = HeaderSize() + 2;
            if (response != null) {
                foreach (var m in response) {
                    sz += (ulong)(m._volumeGuidName.Length + 4);
                    sz += (ulong)(m._driveLetter.Length + 4);
                }
            }

            return sz;
        }

        protected override void SerializeBody(Socket sock) {
            // The count is cast to 16 bits to match the two-byte count that `DeserializeBody`
            // reads back.
            UInt16 nbMounts = (UInt16)response.Count;
            sock.Send(BitConverter.GetBytes(nbMounts), sizeof(UInt16), SocketFlags.None);
            foreach (var m in response) {
                SerializeString(sock, m._volumeGuidName);
                SerializeString(sock, m._driveLetter);
            }
        }
    }

    /// <summary>
    /// Request carrying one volume GUID name as its only body field.
    /// </summary>
    public class AAVDAgentTevoHeaderRequest : BelriNoDiskCommand {
        private string _volumeGuidName;
        public AAVDAgentTevoHeaderRequest() {
            // The name is set to empty before `CommandSize` runs, because `CommandSize` reads
            // `volumeGuidName.Length` and would throw on null.
            volumeGuidName = "";
            Command = AAVDAgentCommands.GET_VOLUME_TEVO_HEADER_REQUEST;
            Length = CommandSize();
        }

        public string volumeGuidName {
            get { return _volumeGuidName; }
            set { _volumeGuidName = value; }
        }

        public override void DeserializeBody(Socket sock, ulong len) {
            ulong pos = 0;
            // Rejects a body shorter than the header plus eight bytes before reading the name.
            if (len < sizeof(ulong) + HeaderSize()) {
                throw new SerializationException(
                    "Error deserealizating body: Error in checking command size");
            }
            DeserializeString(sock, ref _volumeGuidName, ref pos, len);

            calcHash();
        }

        public override ulong CommandSize() {
            return HeaderSize() + (ulong)(volumeGuidName.Length + 4);
        }

        protected override void SerializeBody(Socket sock) {
            SerializeString(sock, volumeGuidName);
        }

    }

    class AAVDAgentTevoHeaderResponseException : Exception {
        public AAVDAgentTevoHeaderResponseException() {
        }
    }

    /// <summary>
    /// Reply whose body is the raw marshalled bytes of an `AAVDCoreLegacyFileHeaderType` struct,
    /// with no length-prefixed fields.
    /// </summary>
    public class AAVDAgentTevoHeaderResponse : BelriNoDiskCommand {
        private AAVDCoreLegacyFileHeaderType _tevoHeader;
        public AAVDAgentTevoHeaderResponse() {
            Command = AAVDAgentCommands.GET_VOLUME_TEVO_HEADER_RESPONSE;
            Length = CommandSize();
        }

        public AAVDAgentTevoHeaderResponse(AAVDCoreLegacyFileHeaderType tevoHeader) {
            Command = AAVDAgentCommands.GET_VOLUME_TEVO_HEADER_RESPONSE;
            Length = CommandSize();
            _tevoHeader = tevoHeader;
        }

        public override void DeserializeBody(Socket sock, ulong len) {
            if (len < Length) {
                throw new AAVDAgentTevoHeaderResponseException();
            }
            // The `pad` and `Data4` fields get fresh 2- and 8-byte arrays before `Marshal.SizeOf`
            // measures the struct to size the receive buffer.
            _tevoHeader.pad = new byte[2];
            _tevoHeader.Data4 = new byte[8];
            byte[] buffer = new byte[Marshal.SizeOf(_tevoHeader)];
            // The whole struct must arrive in one `Receive`; a short read throws instead of
            // retrying.
            if (sock.Receive(buffer, buffer.Length, SocketFlags.None) != buffer.Length) {
                throw new AAVDAgentQueryVolumeInfoResponseException();
            }
            _tevoHeader = FromBytes(buffer);

        }

        public override ulong CommandSize() {
            return (ulong)Marshal.SizeOf(_tevoHeader);
        }

        /// <summary>
        /// Sends the struct exactly as marshalled, so the receiving side must unmarshal it with the
        /// same layout.
        /// </summary>
        protected override void SerializeBody(Socket sock) {
            byte[] tevoHeaderBytes = RawSerialize(_tevoHeader);
            sock.Send(tevoHeaderBytes, tevoHeaderBytes.Length, SocketFlags.None);
        }

        public AAVDCoreLegacyFileHeaderType TevoHeader {
            get { return _tevoHeader; }
            set { _tevoHeader = value; }
        }

        /// <summary>
        /// Copies the bytes into unmanaged memory, rebuilds the struct with `PtrToStructure`, then
        /// frees the memory. `arr` must hold at least the struct's marshalled size, or
        /// `Marshal.Copy` throws.
        /// </summary>
        private AAVDCoreLegacyFileHeaderType FromBytes(byte[] arr) {
            AAVDCoreLegacyFileHeaderType str = new AAVDCoreLegacyFileHeaderType();

            var structSize = Marshal.SizeOf(str);
            var ptr = Marshal.AllocHGlobal(structSize);

            Marshal.Copy(arr, 0, ptr, structSize);

            str = (AAVDCoreLegacyFileHeaderType)Marshal.PtrToStructure(ptr, str.GetType());
            Marshal.FreeHGlobal(ptr);
            return str;
        }

    }

    /// <summary>
    /// Same wire layout as the header request: one volume GUID name string.
    /// </summary>
    public class AAVDAgentQueryVolumeInfoRequest : BelriNoDiskCommand {
        private string _volumeGuidName;
        public AAVDAgentQueryVolumeInfoRequest() {
            volumeGuidName = "";
            Command = AAVDAgentCommands.QUERY_VOLUME_INFO_REQUEST;
            Length = CommandSize();
        }

        public string volumeGuidName {
            get { return _volumeGuidName; }
            set { _volumeGuidName = value; }
        }

        public override void DeserializeBody(Socket sock, ulong len) {
            ulong pos = 0;
            if (len < sizeof(ulong) + HeaderSize()) {
                throw new SerializationException(
                    "Error deserealizating body: Error in checking command size");
            }
            DeserializeString(sock, ref _volumeGuidName, ref pos, len);
        }

        public override ulong CommandSize() {
            return HeaderSize() + (ulong)(volumeGuidName.Length + 4);
        }

        protected override void SerializeBody(Socket sock) {
            SerializeString(sock, volumeGuidName);
        }

    }

    class AAVDAgentQueryVolumeInfoResponseException : Exception {
        public AAVDAgentQueryVolumeInfoResponseException() { }
    }
    /// <summary>
    /// Body order is `Epoch`, `StartEpoch`, `IpAddress` (4 bytes each), `Port`, `Flags` (2 bytes
    /// each), `StreamCount` (1 byte), a 16-byte GUID, then the volume name and file name strings.
    /// </summary>
    public class AAVDAgentQueryVolumeInfoResponse : BelriNoDiskCommand {
        private string _fileName;
        private string _volumeGuidName;
        /// <summary>
        /// `Receive` fills this array in place, so its length decides how many GUID bytes are read
        /// and sent.
        /// </summary>
        private byte[] _guid = new byte[16];
        public AAVDAgentQueryVolumeInfoResponse() {
            Command = AAVDAgentCommands.QUERY_VOLUME_INFO_RESPONSE;
            _volumeGuidName = "";
            _fileName = "";
            Length = CommandSize();
        }
        public UInt32 IpAddress { get; set; }
        public UInt16 Port { get; set; }
        public UInt32 Epoch { get; set; }
        public UInt32 StartEpoch { get; set; }
        public UInt16 Flags { get; set; }
        public byte StreamCount { get; set; }
        public string VolumeGuidName {
            get { return _volumeGuidName; }
            set { _volumeGuidName = value; }
        }
        public string FileName {
            get { return _fileName; }
            set { _fileName = value; }
        }
        public byte[] Guid {
            get { return _guid; }
            set { _guid = value; }
        }

        public override void DeserializeBody(Socket sock, ulong len) {
            ulong pos = 0;
            // `Length` was computed with both strings empty, so the minimum is header + 33 fixed
            // bytes + 4 + 4, that is header + 41.
            if (len < Length) {
                throw new AAVDAgentQueryVolumeInfoResponseException();
            }
            byte[] b4 = new byte[sizeof(uint)];
            if (sock.Receive(b4, sizeof(uint), SocketFlags.None) != sizeof(uint)) {
                throw new AAVDAgentQueryVolumeInfoResponseException();
            }
            Epoch = BitConverter.ToUInt32(b4, 0);

            if (sock.Receive(b4, sizeof(uint), SocketFlags.None) != sizeof(uint)) {
                throw new AAVDAgentQueryVolumeInfoResponseException();
            }
            StartEpoch = BitConverter.ToUInt32(b4, 0);

            b4 = new byte[sizeof(uint)];
            if (sock.Receive(b4, sizeof(uint), SocketFlags.None) != sizeof(uint) || pos > len) {
                throw new AAVDAgentQueryVolumeInfoResponseException();
            }
            IpAddress = BitConverter.ToUInt32(b4, 0);
            byte[] b2 = new byte[sizeof(UInt16)];
            if (sock.Receive(b2, sizeof(UInt16), SocketFlags.None) != sizeof(UInt16) || pos > len) {
                throw new AAVDAgentQueryVolumeInfoResponseException();
            }
            Port = BitConverter.ToUInt16(b2, 0);

            if (sock.Receive(b2, sizeof(UInt16), SocketFlags.None) != sizeof(UInt16)) {
                throw new AAVDAgentQueryVolumeInfoResponseException();
            }
            Flags = BitConverter.ToUInt16(b2, 0);

            byte[] b1 = new byte[1];
            if (sock.Receive(b1, 1, SocketFlags.None) != 1) {
                throw new AAVDAgentQueryVolumeInfoResponseException();
            }
            StreamCount = b1[0];
            if (sock.Receive(_guid, _guid.Length, SocketFlags.None) != _guid.Length) {
                throw new AAVDAgentQueryVolumeInfoResponseException();
            }
            // Sets `pos` to the bytes consumed so far, 4+4+4+2+2+1+16 = 33 plus the header, before
            // the two strings are read against `len`.
            pos =((uint)sizeof(uint) +(uint)sizeof(uint) + (uint)sizeof(UInt32) + (uint)sizeof(UInt16) + (uint)sizeof(UInt16) + (uint)1 + (uint)_guid.Length) + HeaderSize();
            DeserializeString(sock, ref _volumeGuidName, ref pos, len);
            DeserializeString(sock, ref _fileName, ref pos, len);
        }

        public override ulong CommandSize() {
            // This counts the two epochs as 4 bytes each, matching how the body reads and writes
            // them.
            return HeaderSize() + 2*sizeof(uint) + sizeof(UInt32) + sizeof(UInt16) + sizeof(UInt16) + 1 + (uint)_guid.Length +
                   (uint)(_volumeGuidName.Length + 4) + (uint)(_fileName.Length + 4);
        }

        protected override void SerializeBody(Socket sock) {
            // Fields are written in the same order `DeserializeBody` reads them; reordering either
            // side breaks parsing on the other.
            sock.Send(BitConverter.GetBytes(Epoch), sizeof(uint), SocketFlags.None);
            sock.Send(BitConverter.GetBytes(StartEpoch), sizeof(uint), SocketFlags.None);
            sock.Send(BitConverter.GetBytes(IpAddress), sizeof(uint), SocketFlags.None);
            sock.Send(BitConverter.GetBytes(Port), sizeof(UInt16), SocketFlags.None);
            sock.Send(BitConverter.GetBytes(Flags), sizeof(UInt16), SocketFlags.None);
            sock.Send(BitConverter.GetBytes(StreamCount), 1, SocketFlags.None);
            sock.Send(Guid, _guid.Length, SocketFlags.None);
            SerializeString(sock, _volumeGuidName);
            SerializeString(sock, _fileName);
        }

    }
    /// <summary>
    /// Request for changed blocks: a 4-byte `Count`, a 1-byte `Restart` flag and the `MountPoint`
    /// string.
    /// </summary>
    public class AAVDAgentGetModifiedBlocksRequest : BelriNoDiskCommand {
        public AAVDAgentGetModifiedBlocksRequest(uint count, string mountPoint, byte restart) {
            Command = AAVDAgentCommands.MODIFIED_BLOCKS_REQUEST;
            Count = count;
            MountPoint = mountPoint;
            Restart = restart;
            Length = CommandSize();
        }

        public UInt32 Count { get; set; }
        public byte Restart { get; set; }
        public string MountPoint { get; set; }

        /// <summary>
        /// With a mount point of length 3, the size is header + 4 + 1 + 7 = header + 12.
        /// </summary>
        public override ulong CommandSize() {
            return HeaderSize() + sizeof(UInt32) + sizeof(byte) + (uint)(MountPoint.Length + 4);
        }

        protected override void SerializeBody(Socket sock) {
            sock.Send(BitConverter.GetBytes(Count), sizeof(UInt32), SocketFlags.None);
            sock.Send(BitConverter.GetBytes(Restart), 1, SocketFlags.None);
            SerializeString(sock, MountPoint);
        }

        /// <summary>
        /// The class is only ever sent, so reading it throws.
        /// </summary>
        public override void DeserializeBody(Socket sock, ulong len) {
            throw new NotSupportedException("This is request, not response");
        }

    }


    /// <summary>
    /// Changed-block reply. It is not an BelriNoDiskCommand: it reads a 4-byte count and then Count
    /// pairs of 8-byte values (start, byte count) straight from the socket.
    /// </summary>
    public class AAVDAgentGetModifiedBlocksResponse {
        public AAVDAgentGetModifiedBlocksResponse() {
            ChangedBlocks = new List<Tuple<ulong, ulong>>();
        }
 
        public UInt32 Count { get; set; }
        public IList<Tuple<ulong, ulong>> ChangedBlocks { get; private set; }
        /// <summary>
        /// Reads the 4-byte count, then `Count` pairs of 16 bytes each, appending each pair to
        /// `ChangedBlocks` without clearing it first.
        /// </summary>
        public void DeserializeBody(Socket sock) {
            byte[] b4 = new byte[sizeof(UInt32)];
            // The count must arrive in a single `Receive`; fewer than four bytes throws.
            int currSize = sock.Receive(b4, b4.Length, SocketFlags.None);
            if (currSize != b4.Length) {
                throw new InvalidOperationException("Failed to read number of changed blocks");
            }
            Count = BitConverter.ToUInt32(b4, 0);
            if (Count > 0) {
                const int TupleSize = 8 + 8;
                const uint TuplesPerRead = 4096;
                // The buffer holds at most 4096 pairs. For `Count` = 5000 it is 65536 bytes: the
                // first chunk fills it, and the second uses only 904 × 16 = 14464 bytes of it.
                byte[] buffer = new byte[(int)Math.Min(Count, TuplesPerRead) * TupleSize];
                for (uint remaining = Count; remaining > 0; ) {
                    int chunkTuples = (int)Math.Min(remaining, TuplesPerRead);
                    int chunkBytes = chunkTuples * TupleSize;
                    // Keeps receiving until the whole chunk is in, since one `Receive` may return
                    // fewer bytes; a return of 0 means the connection closed, so it throws.
                    for (int alreadyRead = 0; alreadyRead < chunkBytes; ) {
                        int cr = sock.Receive(buffer, alreadyRead, chunkBytes - alreadyRead, SocketFlags.None);
                        alreadyRead += cr;
                        if (cr == 0) {
                            throw new InvalidOperationException("Failed to read changed blocks buffer");
                        }
                    }
                    // Each 16-byte slot is split into a start value and a byte count, read in host
                    // byte order.
                    for (int i = 0; i < chunkBytes;) {

                        ulong startingBlock = BitConverter.ToUInt64(buffer, i);
                        i += 8;
                        ulong numOfBytes = BitConverter.ToUInt64(buffer, i);
                        i += 8;
                        var tuple = new Tuple<ulong, ulong>(startingBlock, numOfBytes);
                        ChangedBlocks.Add(tuple);
                    }
                    // Subtracting the chunk size ends the outer loop exactly when all `Count`
                    // pairs have been read.
                    remaining -= (uint)chunkTuples;
                }
            }

        }

    }



}
