namespace Replay.Common.Containers.Contracts.Collections
{
	/// <summary>
	/// First-in, first-out queue; the Try forms return false on an empty queue instead of throwing.
	/// </summary>
	public interface IQueue<T>
	{
		int Count { get; }

		void Enqueue(T item);
		T Dequeue();
		bool TryDequeue(out T result);
		T Peek();
		bool TryPeek(out T result);
		void Clear();
	}
}
