namespace Replay.Common.Implementation.Rollback
{
    using System;
    using System.IO;

    using global::Replay.Common.Contracts.Rollback;

    /// <summary>
    /// Data reader from aavdisk.
    /// </summary>
    public class NbdDataReader : IRollbackDataReader
    {
        /// <summary>
        /// Null until Init. The device is opened on the first Read.
        /// </summary>
        private Lazy<FileStream> _file;

        /// <summary>
        /// Initializes a new instance of the <see cref="NbdDataReader"/> class.
        /// </summary>
        public NbdDataReader()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NbdDataReader"/> class.
        /// </summary>
        /// <param name="nbdDevice">Nbd device.</param>
        public NbdDataReader(string nbdDevice)
        {
            this.Init(nbdDevice, "");
        }

        /// <summary>
        /// Initialize data reader.
        /// </summary>
        /// <param name="nbdDevice">Nbd device name in GUID form for X-Setup.
        /// For mono this parameter will not be used and is provided for interface compatibility</param>
        /// <param name="socketDirectory">In Java a nbd helper class would use that info to connect aa socket in linux host,
        /// in C# we need to use nbd block devices.
        /// Thus it will not be used in Mono environment and is provided for interface compatibility.</param>
        /// <param name="networkTimeoutInSeconds">Network operations timeout. Not used for Mono.</param>
        public void Init(string nbdDevice, string socketDirectory = "", uint networkTimeoutInSeconds = 0)
        {
            // Opens the device read-only and allows other readers. The socket directory and
            // timeout are not used here.
            this._file = new Lazy<FileStream>(() =>
                System.IO.File.Open(
                                nbdDevice,
                                FileMode.Open,
                                FileAccess.Read,
                                FileShare.Read
                ));
        }

        /// <summary>
        /// Reads data.
        /// </summary>
        /// <param name="buffer">Buffer.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Length.</param>
        public void Read(Byte[] buffer, UInt64 offset, UInt32 length)
        {
            // Init must be called before reading.
            if (this._file == null)
            {
                throw new InvalidOperationException("Nbd device does not initialize");
            }

            if (buffer.Length < length)
            {
                throw new ArgumentException("Buffer cannot be smaller than desired data length to read", nameof(buffer));
            }

            this._file.Value.Seek((long)offset, SeekOrigin.Begin);
            int total = 0;
            while (total < (int)length)
            {
                int read = this._file.Value.Read(buffer, total, (int)length - total);
                if (read == 0)
                {
                    throw new EndOfStreamException("Nbd device returned less data than requested");
                }

                total += read;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // The device is closed only if a Read actually opened it.
            if (this._file != null && this._file.IsValueCreated)
            {
                this._file.Value.Close();
                this._file.Value.Dispose();
            }
        }

    }
}
