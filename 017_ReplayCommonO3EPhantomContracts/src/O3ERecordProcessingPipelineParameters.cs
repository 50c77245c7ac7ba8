namespace Replay.Common.O3E.Phantom.Contracts
{
    /// <summary>
    /// What the record processing pipeline does to records: compression, encryption and threading.
    /// </summary>
    public class O3ERecordProcessingPipelineParameters
    {
        public bool Compress { get; set; }

        public bool Encrypt { get; set; }

        public byte[] EncryptionKey { get; set; }

        public bool UseOldSchoolOpenMp { get; set; }

        public bool WorkWithDvmInsteadOfO3E { get; set; }

        public bool SequentialReadWrite { get; set; }

        public uint MaxThreads { get; set; }
    }
}
