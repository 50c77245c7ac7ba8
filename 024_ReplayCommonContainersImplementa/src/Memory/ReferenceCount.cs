namespace Replay.Common.Containers.Implementation.Memory
{
    using System.Threading;

    /// <summary>
    /// Thread-safe count of the holders that share one block of memory.
    /// </summary>
    public sealed class ReferenceCount
    {
        private int _count;

        /// <returns>The count after the increment.</returns>
        public int Increment()
        {
            return Interlocked.Increment(ref _count);
        }

        /// <returns>The count after the decrement.</returns>
        public int Decrement()
        {
            return Interlocked.Decrement(ref _count);
        }
    }
}
