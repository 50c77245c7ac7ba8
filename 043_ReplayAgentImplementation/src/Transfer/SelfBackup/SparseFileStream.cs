using System.IO;

/* Stub, no need for it on linux */
namespace Replay.Agent.Implementation.Transfer.SelfBackup
{
    [System.CodeDom.Compiler.GeneratedCode("N/A", "0")]
    public static class SparseFileStream
    {
        public static void MakeSparse(this FileStream fileStream) { }
        public static void SetSparseRange(this FileStream fileStream, long fileOffset, long length) { }
        public static bool SupportedOnVolume(string fileName) { return true; }
    }
}
