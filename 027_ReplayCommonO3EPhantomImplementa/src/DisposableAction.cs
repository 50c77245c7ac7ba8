/*
 * Wraps an optional delegate so that a using block or any IDisposable consumer can run it; a null
 * delegate makes Dispose do nothing.
 */
namespace Replay.Common.O3E.Phantom.Implementation
{
    using System;

    public sealed class DisposableAction : IDisposable
    {
        /// <summary>
        /// Shared instance with no action, returned by EmptyDisposableAction.
        /// </summary>
        private static readonly DisposableAction EmptyAction = new DisposableAction(null);

        private Action _disposeAction;

        public DisposableAction(Action disposeAction)
        {
            _disposeAction = disposeAction;
        }

        public static DisposableAction EmptyDisposableAction
        {
            get
            {
                return EmptyAction;
            }
        }

        public Action DisposeAction
        {
            get
            {
                return _disposeAction;
            }

            set
            {
                _disposeAction = value;
            }
        }

        /// <summary>
        /// Nothing guards against repeats, so each call runs the current action again.
        /// </summary>
        public void Dispose()
        {
            if (_disposeAction == null)
            {
                return;
            }

            _disposeAction();
        }
    }
}
