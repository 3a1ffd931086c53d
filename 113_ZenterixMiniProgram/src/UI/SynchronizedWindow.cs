/*
 * Window that follows another window. On load it subscribes to the target's size, state, location
 * and visibility changes, places itself over a visual inside it, and then keeps mirroring moves,
 * state and visibility. Placement is asynchronous: ActGetTarget hands back the visual through a
 * callback, and the position is computed on the UI dispatcher from the visual's origin in its
 * window plus an optional offset. Failures go to ErrorHandle. The handlers are attached to
 * SyncTargetWindow but read Owner, and they do nothing while Owner is null.
 */
using System;
using System.Windows;
using System.Windows.Media;
using BelvaTra.Dispatcher;
using Point = System.Windows.Point;
using Window = System.Windows.Window;
using Zenterix.MiniProgram.Util;

namespace Zenterix.MiniProgram.UI
{
    public class SynchronizedWindow : Window
    {
        /// <summary>
        /// Returns an extra shift added to the visual's origin; without one the shift is (0,0).
        /// </summary>
        public delegate Point GetWindowOffsetDelegate(Visual targetVisual);

        /// <summary>
        /// Asynchronous lookup: it calls actSuccess with the visual to follow, or actError with a
        /// message.
        /// </summary>
        public delegate void GetTargetVisualDelegate(Action<Visual> actSuccess, Action<string> actError);
        
        /// <summary>
        /// Set once the subscriptions are in place, so unload only detaches after a load that
        /// attached.
        /// </summary>
        private bool _isSynchronizing;

        /// <summary>
        /// Last seen owner position, used to turn each owner move into a delta.
        /// </summary>
        private Point _ownerWindowPosition;

        public GetWindowOffsetDelegate ActGetTargetOffset
        {
            get;
            set;
        }

        public GetTargetVisualDelegate ActGetTarget
        {
            get;
            set;
        }

        public IErrorHandler ErrorHandle
        {
            get;
            set;
        }

        public Window SyncTargetWindow
        {
            get;
            set;
        }

        public SynchronizedWindow()
        {
            _isSynchronizing = false;

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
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

            _isSynchronizing = false;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (SyncTargetWindow == null)
            {
                return;
            }

            SyncTargetWindow.SizeChanged += OnHandleSizeChanged;
            SyncTargetWindow.StateChanged += OnHandleStateChanged;
            SyncTargetWindow.LocationChanged += OnHandleLocationChanged;
            SyncTargetWindow.IsVisibleChanged += OnHandleVisibleChanged;

            _ownerWindowPosition.X = SyncTargetWindow.Left;
            _ownerWindowPosition.Y = SyncTargetWindow.Top;

            // Stays hidden until the first placement finishes, so it never appears at a stale
            // position. The callback then copies the target's visibility.
            Visibility = Visibility.Hidden;

            SyncTargetControl(() =>
            {
                Visibility = SyncTargetWindow.Visibility;
            });

            _isSynchronizing = true;
        }

        private void OnHandleVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsLoaded || Owner == null)
            {
                return;
            }

            Visibility = Owner.Visibility;
        }

        private void OnHandleLocationChanged(object sender, EventArgs e)
        {
            if (!IsLoaded || Owner == null)
            {
                return;
            }

            // Moves by the owner's displacement instead of recomputing from the visual; for
            // example, an owner move from (100,50) to (130,40) shifts this window by (30,-10).
            Left += Owner.Left - _ownerWindowPosition.X;
            Top += Owner.Top - _ownerWindowPosition.Y;

            // Remembered so the next move is measured from here.
            _ownerWindowPosition.X = Owner.Left;
            _ownerWindowPosition.Y = Owner.Top;
        }

        private void OnHandleStateChanged(object sender, EventArgs e)
        {
            if (!IsLoaded || Owner == null)
            {
                return;
            }

            WindowState = Owner.WindowState;
        }

        private void OnHandleSizeChanged(object sender, SizeChangedEventArgs args)
        {
            if (!IsLoaded || Owner == null)
            {
                return;
            }

            // A resize can move the visual inside the target, so the full placement runs again.
            SyncTargetControl();
        }

        private void SyncTargetControl(Action act = null)
        {
            ActGetTarget?.Invoke((targetControl) =>
            {
                try
                {
                    // A null visual means there is nothing to follow. The window keeps its
                    // position, and during load it stays hidden because act is not called.
                    if (targetControl == null) return;
                    // Positioning is posted to the UI dispatcher so the window's properties are
                    // set there.
                    DispatcherHelper.InvokeOnUIAsync(() =>
                    {
                        var targetWindow = GetWindow(targetControl);
                        if (targetWindow == null)
                        {
                            return;
                        }

                        // Origin of the visual in its window's coordinates. A panel 20 right and
                        // 60 down gives (20,60); with the window at (300,200) and an offset of
                        // (0,10), this window moves to (320,270).
                        var point = targetControl.TransformToAncestor(targetWindow).Transform(new Point(0, 0));
                        var offset = ActGetTargetOffset?.Invoke(targetControl) ?? new Point(0.0, 0.0);

                        Left = targetWindow.Left + point.X + offset.X;
                        Top = targetWindow.Top + point.Y + offset.Y;

                        // During load, this is where the hidden window becomes visible.
                        act?.Invoke();
                    });
                }
                catch (Exception e)
                {
                    ErrorHandle?.OnException(@"同步窗口位置失败!", e);
                }
            },
            (errorMessage) =>
            {
                ErrorHandle?.OnError(errorMessage);
            });
        }
    }
}
