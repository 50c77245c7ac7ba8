using System;

namespace Replay.Common.Contracts.Utilities
{
	/// <summary>
	/// Represents disposable action
	/// </summary>
	public sealed class DisposableAction : IDisposable
	{
		/// <summary>
		/// A null action makes Dispose do nothing, and this shared instance relies on that.
		/// </summary>
		private static readonly DisposableAction EmptyAction = new DisposableAction(null);
		
		private Action _disposeAction;

		/// <summary>
		/// Initializes a new instance of the <see cref="DisposableAction"/> class.
		/// </summary>
		/// <param name="disposeAction">Action to be done against disposing.</param>
		public DisposableAction(Action disposeAction)
		{
			_disposeAction = disposeAction;
		}

		/// <summary>
		/// Gets empty action intance of the class <see cref="DisposableAction"/>.
		/// </summary>
		public static DisposableAction EmptyDisposableAction
		{
			get { return EmptyAction; }
		}
		
		/// <summary>
		/// Gets or sets action to be done against disposing.
		/// </summary>
		public Action DisposeAction
		{
			get { return _disposeAction; }
			set { _disposeAction = value; }
		}

		/// <summary>
		/// Dispose the object
		/// </summary>
		public void Dispose()
		{
            // The action is kept after it runs, so each Dispose call runs it again.
            if (_disposeAction != null)
            {
				_disposeAction();
            }
        }
	}
}
