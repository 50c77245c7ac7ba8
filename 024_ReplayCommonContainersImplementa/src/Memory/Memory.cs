namespace Replay.Common.Containers.Implementation.Memory
{
    using System;

    /// <summary>
    /// A block of memory seen from Offset bytes after its Origin; Length is the length of the block.
    /// </summary>
    public sealed class Memory
    {
        public Memory(IntPtr origin, int offset, int length)
        {
            Origin = origin;
            Offset = offset;
            Length = length;
        }

        public IntPtr Origin { get; private set; }

        public int Offset { get; private set; }

        public int Length { get; private set; }

        public IntPtr Ptr
        {
            get { return IntPtr.Add(Origin, Offset); }
        }
    }
}
