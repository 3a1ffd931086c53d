/*
 * Keeps this window pinned over a visual inside another window. On load it subscribes to
 * `SyncTargetWindow`'s size, state, location and visibility events and records that window's
 * position. It then hides itself and asks `ActGetTarget` for the target visual. The visual's
 * window position, plus an optional offset from `ActGetTargetOffset`, sets this window's `Left`
 * and `Top`, after which it copies the target window's visibility. Later moves shift this window
 * by the same delta. State and visibility changes copy from `Owner`, and size changes re-run the
 * visual positioning. Unload removes the handlers, and failures go to `ErrorHandle`.
 */
using System;
using System.Windows;
using System.Windows.Media;
using GalaSoft.MvvmLight.Threading;
using Zenterix.WatchFrame.MiniProgram.Util;
using Point = System.Windows.Point;

namespace Zenterix.WatchFrame.MiniProgram.UI
{
    /// <summary>
    /// 同步窗口
    /// </summary>
    public class SynchronizedWindow : Window
    {
        /// <summary>
        /// Returns an extra shift added to the visual's position. A null delegate means no shift.
        /// </summary>
        public delegate Point GetWindowOffsetDelegate(Visual targetVisual);
        /// <summary>
        /// Hands back the target visual through the success callback or a message through the error
        /// callback.
        /// </summary>
        public delegate void GetTargetVisualDelegate(Action<Visual> actSuccess, Action<string> actError);

        private bool   _isSynchronizing;  //标志位，是否已经初始化位置，位置相对于owner window

        /// <summary>
        /// Owner `Left`/`Top` as last seen, the baseline for measuring each move.
        /// </summary>
        private Point  _ownerWindowPosition;

        public GetWindowOffsetDelegate ActGetTargetOffset { get; set; }
        public GetTargetVisualDelegate ActGetTarget { get; set; }

        /// <summary>
        /// Receives positioning exceptions and target lookup errors. When null, they are dropped.
        /// </summary>
        public IErrorHandler ErrorHandle { get; set; }

        /// <summary>
        /// 同步窗口
        /// </summary>
        public Window SyncTargetWindow { get; set; }

        public SynchronizedWindow()
        {
            _isSynchronizing = false;
            // Handlers are attached here, so setting `SyncTargetWindow` after load has no effect
            // until the next load.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Only unsubscribes if the load actually subscribed.
            if (!_isSynchronizing)
            {
                return;
            }

            if (SyncTargetWindow == null)
            {
                return;
            }
            
            SyncTargetWindow.SizeChanged -= OnHandleSizeChanged;
            SyncTargetWindow.StateChanged -= OnHandleStateChanged;
            SyncTargetWindow.LocationChanged -= OnHandleLocationChanged;
            SyncTargetWindow.IsVisibleChanged -= OnHandleVisibleChanged;

            _isSynchronizing = false;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // With no target window nothing is hooked and the window shows normally.
            if (SyncTargetWindow == null)
            {
                return;
            }

            SyncTargetWindow.SizeChanged += OnHandleSizeChanged;
            SyncTargetWindow.StateChanged += OnHandleStateChanged;
            SyncTargetWindow.LocationChanged += OnHandleLocationChanged;
            SyncTargetWindow.IsVisibleChanged += OnHandleVisibleChanged;

            // The baseline is taken before any move can be handled.
            _ownerWindowPosition.X = SyncTargetWindow.Left;
            _ownerWindowPosition.Y = SyncTargetWindow.Top;

            //一开始窗口隐藏，只有在目标控件出来的时候现实
            Visibility = Visibility.Hidden;

            // Visibility is restored only after a successful first positioning. If `ActGetTarget`
            // is null, or it yields a null visual or one with no window, the window stays hidden.
            SyncTargetControl(() => { Visibility = SyncTargetWindow.Visibility; });

            _isSynchronizing = true;
        }

        private void OnHandleVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Events that arrive when not loaded are ignored.
            if (!IsLoaded)
            {
                return;
            }

            var syncWindow = Owner;

            if (syncWindow == null)
            {
                return;
            }

            // Copies from `Owner`, not from the window raising the event, and does nothing without
            // an owner.
            Visibility = syncWindow.Visibility;
        }

        private void OnHandleLocationChanged(object sender, EventArgs e)
        {
            if (!IsLoaded)
            {
                return;
            }

            var syncWindow = Owner;

            if (syncWindow == null)
            {
                return;
            }

            //如果有位置的变化，则当前window跟随owner window
            Left += syncWindow.Left - _ownerWindowPosition.X;
            Top += syncWindow.Top - _ownerWindowPosition.Y;

            // Example: baseline X 100 and owner moved to 130 raise `Left` by 30. The baseline then
            // becomes 130, so the next move is measured from there.
            _ownerWindowPosition.X = syncWindow.Left;
            _ownerWindowPosition.Y = syncWindow.Top;
        }

        private void OnHandleStateChanged(object sender, EventArgs e)
        {
            if (!IsLoaded)
            {
                return;
            }

            var syncWindow = Owner;

            if (syncWindow == null)
            {
                return;
            }

            // Minimizing or maximizing the owner applies the same state here.
            WindowState = syncWindow.WindowState;
        }

        private void OnHandleSizeChanged(object sender, SizeChangedEventArgs args)
        {
            if (!IsLoaded)
            {
                return;
            }

            if (Owner == null)
            {
                return;
            }

            // A resize can move the visual inside its window, so the position is recomputed from
            // scratch. Visibility is left unchanged.
            SyncTargetControl();
        }

        private void SyncTargetControl(Action act   = null)
        {
            // Without `ActGetTarget` no positioning happens at all.
            ActGetTarget?.Invoke(
                targetControl =>
                    {
                        // `CheckBeginInvokeOnUI` runs the work immediately on the UI thread and
                        // queues it otherwise. This catch therefore sees exceptions only from work
                        // that ran immediately.
                        try
                        {
                            if (targetControl == null)
                            {
                                return;
                            }

                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                // The window is found from the visual itself, which need not be
                                // `SyncTargetWindow`.
                                var syncWindow  = Window.GetWindow(targetControl);

                                if (syncWindow == null)
                                {
                                    return;
                                }

                                // The visual's top-left in window coordinates. Example: window
                                // `Left` 200, visual at (40, 60) and offset (0, 30) give `Left`
                                // 240 and `Top` equal to the window's `Top` plus 90.
                                var pointWnd    = targetControl.TransformToAncestor(syncWindow).Transform(new Point(0, 0));
                                var pointOffset = ActGetTargetOffset?.Invoke(targetControl) ?? new Point(0, 0);

                                Left            = syncWindow.Left + pointWnd.X + pointOffset.X;
                                Top             = syncWindow.Top  + pointWnd.Y + pointOffset.Y;

                                // The callback runs only after the position has been applied.
                                act?.Invoke();
                            });
                        }
                        catch (Exception ex)
                        {
                            ErrorHandle?.OnException("同步窗口位置失败!", ex);
                        }
                    },
                errorMessage =>
                {
                    // Lookup failures are reported but leave the window where it is, and hidden if
                    // it had not been placed yet.
                    ErrorHandle?.OnError(errorMessage);
                });
        }
    }
}
