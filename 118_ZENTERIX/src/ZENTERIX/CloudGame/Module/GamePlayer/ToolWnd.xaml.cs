/*
 * Drives a floating tool window in the game player. A draggable float button rests half hidden
 * past the left or right edge. Hovering slides it out, and a click without a drag expands the
 * drop-down. Leaving starts a two-second timer that collapses the drop-down and parks the button
 * again. All motion goes through one TranslateTransform whose X value decides which side the
 * button parks on. The window also forwards activation, Escape and left clicks to the native input
 * library, and applies remote cursor images. Menu and toolbar buttons forward to the
 * GamePlayerProxy view model cached when the window loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.Module.Live;

namespace Zenterix.CloudGame.Module.GamePlayer
{
    public partial class ToolWnd : Window
    {
        /// <summary>
        /// The drop-down expands to DropDownHeight when the local user is room owner, and to
        /// SharedDropDownHeight otherwise.
        /// </summary>
        private const int DropDownHeight = 380;
        private const int SharedDropDownHeight = 300;

        /// <summary>
        /// The setter stores the value first, so the getter reports the new state at once. It then
        /// animates pcToolBar's width over 200 ms, to 144 when opening or to 0 when closing.
        /// </summary>
        private bool bOpenPublicChatToolbar
        {
            get => _dummp;
            set
            {
                _dummp = value;
                if (_dummp == false)
                {
                    var animationClose = new DoubleAnimation(0, new Duration(TimeSpan.FromMilliseconds(200)));
                    pcToolBar.BeginAnimation(WidthProperty, animationClose);
                }
                else
                {
                    var anim = new DoubleAnimation(144, new Duration(TimeSpan.FromMilliseconds(200)));
                    pcToolBar.BeginAnimation(WidthProperty, anim);
                }
            }
        }
        /// <summary>
        /// _isMouseDownInFloatBtn gates drag moves. _isMouseMoved separates a drag from a click and
        /// is cleared on release. _isMouseIn marks toolbar hover and blocks the timed collapse.
        /// _isFloatBtnInLeftSide records the edge of the last park.
        /// </summary>
        private bool _isMouseDownInFloatBtn;
        private bool _isMouseMoved;
        private bool _isMouseIn;
        private bool _isFloatBtnInLeftSide;
        //拖动时记录到鼠标点击时在悬浮窗中的位置
        private Point _dragOffset;
        //悬浮窗隐藏时滑动
        private readonly TranslateTransform _floatBtnRootTranslateTransform;
        //悬浮窗在左半边时，悬浮窗隐藏后会向左滑动半个身位；悬浮窗在右半边时，悬浮窗隐藏后会向右滑动半个身位。
        private RotateTransform _parkRotateTransform;
        /// <summary>
        /// The left park rotation is the identity. The right one turns the Park element 180 degrees
        /// around (15, 39) so it faces the opposite edge.
        /// </summary>
        private readonly RotateTransform _leftParkRotateTransform = new RotateTransform();
        private readonly RotateTransform _rightParkRotateTransform = new RotateTransform(180, 15, 39);
        /// <summary>
        /// A new timer is created on every _startHideTimer call.
        /// </summary>
        private DispatcherTimer _hideTimer;
        /// <summary>
        /// Cursors built from remote images, keyed by the image MD5 string so a repeated image is
        /// not decoded twice.
        /// </summary>
        private readonly Dictionary<string, Cursor> _cursorSet = new Dictionary<string, Cursor>();
        /// <summary>
        /// Assigned in _onLoaded, and only when DataContext is a GamePlayerProxy.
        /// </summary>
        private GamePlayerProxy _vm;
        private bool _dummp = false;

        public ToolWnd()
        {
            InitializeComponent();
            var transform = new TransformGroup();
            // X starts at half the window width, which parks the button on the right. This matches
            // _isFloatBtnInLeftSide starting as false. Width here is the value set by the markup.
            _floatBtnRootTranslateTransform = new TranslateTransform(this.Width / 2, 0);
            transform.Children.Add(_floatBtnRootTranslateTransform);
            FloatBtnRoot.RenderTransform = transform;
            // The left rotation is installed first. _onSizeChanged and _onHideToolBarCompleted
            // later replace Children[0] with the rotation for the side actually parked on.
            _parkRotateTransform = _leftParkRotateTransform;

            transform = new TransformGroup();
            transform.Children.Add(_parkRotateTransform);
            Park.RenderTransform = transform;
        }

        private void _onActived(object sender, EventArgs e)
        {
            InputWrapper.InputWrapper_SetWindowActiveState(true);
        }

        /// <summary>
        /// Losing focus also calls ConfigLocalCursor(true, false), undoing the (true, true) setting
        /// made on a left click.
        /// </summary>
        private void _onDeactivated(object sender, EventArgs e)
        {
            InputWrapper.InputWrapper_SetWindowActiveState(false);
            InputWrapper.InputWrapper_ConfigLocalCursor(true, false);
        }

        /// <summary>
        /// Wires the view model's cursor callback, caches the view model and makes closing
        /// RatePopup restart the hide timer. _onToolBarLeave skips the timer while the popup is
        /// open, so without this handler the drop-down would never collapse after the popup.
        /// </summary>
        private void _onLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var viewModel = DataContext as GamePlayerProxy;
                if (viewModel == null) return;
                viewModel.UpdateCursorAct = _onUpdateCursor;
                _vm = viewModel;

                RatePopup.Closed += (o, args) =>
                {
                    _startHideTimer();
                };
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _onLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Left clicks set ConfigLocalCursor(true, true). Escape and deactivation revert it to
            // (true, false).
            InputWrapper.InputWrapper_ConfigLocalCursor(true, true);
        }

        //悬浮球点击开始拖动
        private void _onFloatBtnDown(object sender, MouseButtonEventArgs e)
        {
            // The offset is relative to FloatBtnRoot. Capturing the mouse keeps move events
            // arriving when the pointer outruns the button during a drag.
            _isMouseDownInFloatBtn = true;
            _dragOffset = e.GetPosition(FloatBtnRoot);
            FloatBtn.CaptureMouse();
        }

        //悬浮球放开结束拖动
        private void _onFloatBtnUp(object sender, MouseButtonEventArgs args)
        {
            try
            {
                _isMouseDownInFloatBtn = false;
                FloatBtn.ReleaseMouseCapture();

                //悬浮窗点击时，如果移动了位置就不显示工具栏
                if (!_isMouseMoved && _isMouseIn)
                {
                    // For example, a room owner gets an animation to 380 over 200 ms, and anyone
                    // else gets one to 300.
                    var showAnimation = new DoubleAnimation(_vm.IsLocalRoomOwner() ? DropDownHeight : SharedDropDownHeight, new Duration(TimeSpan.FromMilliseconds(200)));
                    DropDown.BeginAnimation(HeightProperty, showAnimation);
                }
                // Reset so the next press is judged as a click unless it moves again.
                _isMouseMoved = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        //悬浮窗拖动移动
        private void _onFloatBtnMoving(object sender, MouseEventArgs e)
        {
            if (!_isMouseDownInFloatBtn)
                return;
            _moveFloatBtn(e);
        }

        private void _onSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.NewSize.IsEmpty)
                return;
            // Re-parks on the recorded side using the new width. With Width 200, X becomes -100 on
            // the left or 100 on the right.
            _floatBtnRootTranslateTransform.X = _isFloatBtnInLeftSide ? -(Width / 2) : Width / 2;
            (Park.RenderTransform as TransformGroup).Children[0] = _isFloatBtnInLeftSide ? _leftParkRotateTransform : _rightParkRotateTransform;
        }

        private void _onMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the window ends any drag in progress.
            _isMouseDownInFloatBtn = false;
            FloatBtn.ReleaseMouseCapture();
        }

        private void _onParkMouseEnter(object sender, MouseEventArgs args)
        {
            try
            {
                // Hovering the park marker brings the float button back.
                _vm.ShowFloatBtn = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _onToolBarEnter(object sender, MouseEventArgs e)
        {
            LogHelper.LogInfo("mouse enter tool bar.");
            _isMouseIn = true;

            // The park thresholds allow 1 px of slack. With Width 200, moveRight is 99 and
            // moveLeft is -99, so parked positions of ±100 qualify. A button resting anywhere in
            // between does not slide.
            var moveRight = Width / 2 - 1;
            var moveLeft = -(Width / 2) + 1;

            if (_floatBtnRootTranslateTransform.X >= moveRight)
            {
                // For example, parked right at X = 100 with DropDown.Width 150, the button slides
                // to 99 - 150 = -51.
                var toValue = moveRight - DropDown.Width;
                var moveOutAnimation = new DoubleAnimation(toValue, new Duration(TimeSpan.FromMilliseconds(150)));
                moveOutAnimation.Completed += (obj, arg) =>
                {
                    // Clearing the animation lets the local X value take effect. Otherwise the
                    // finished animation keeps holding X, and later direct writes from dragging or
                    // resizing would have no visible effect.
                    _floatBtnRootTranslateTransform.BeginAnimation(TranslateTransform.XProperty, null);
                    _floatBtnRootTranslateTransform.X = toValue;
                };
                _floatBtnRootTranslateTransform.BeginAnimation(TranslateTransform.XProperty, moveOutAnimation);
            }
            else if (_floatBtnRootTranslateTransform.X <= moveLeft)
            {
                var toValue = moveLeft + DropDown.Width;
                var moveOutAnimation = new DoubleAnimation(toValue, new Duration(TimeSpan.FromMilliseconds(150)));
                moveOutAnimation.Completed += (obj, arg) =>
                {
                    _floatBtnRootTranslateTransform.BeginAnimation(TranslateTransform.XProperty, null);
                    _floatBtnRootTranslateTransform.X = toValue;
                };
                _floatBtnRootTranslateTransform.BeginAnimation(TranslateTransform.XProperty, moveOutAnimation);
            }
        }

        private void _onToolBarLeave(object sender, MouseEventArgs e)
        {
            _isMouseIn = false;

            LogHelper.LogInfo("mouse leave tool bar.");

            // While the popup is open no timer starts. Its Closed handler starts one instead.
            if (RatePopup.IsOpen)
                return;

            _startHideTimer();
        }

        /// <summary>
        /// Runs after the drop-down collapses. Any X above 0 parks right, and 0 or below parks
        /// left. With Width 200 and X = 30, the button slides to 100 over 750 ms, then the float
        /// button is hidden.
        /// </summary>
        private void _onHideToolBarCompleted(object sender, EventArgs args)
        {
            try
            {
                var toValue = 0.00;
                if (_floatBtnRootTranslateTransform.X > 0)
                {
                    toValue = Width / 2;
                    _isFloatBtnInLeftSide = false;

                    (Park.RenderTransform as TransformGroup).Children[0] = _rightParkRotateTransform;
                }
                else
                {
                    toValue = -(Width / 2);
                    _isFloatBtnInLeftSide = true;

                    (Park.RenderTransform as TransformGroup).Children[0] = _leftParkRotateTransform;

                }
                var moveOutAnimation = new DoubleAnimation(toValue, new Duration(TimeSpan.FromMilliseconds(750)));
                moveOutAnimation.Completed += (obj, arg) =>
                {
                    _floatBtnRootTranslateTransform.BeginAnimation(TranslateTransform.XProperty, null);
                    _floatBtnRootTranslateTransform.X = toValue;
                    _vm.ShowFloatBtn = false;
                };
                _floatBtnRootTranslateTransform.BeginAnimation(TranslateTransform.XProperty, moveOutAnimation);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private void _onToolBarPullBack(object timer, EventArgs args)
        {
            try
            {
                (timer as DispatcherTimer)?.Stop();
                // If the pointer came back or the popup opened, nothing collapses. The next leave
                // or popup close starts a new countdown.
                if (_isMouseIn || RatePopup.IsOpen)
                    return;

                var doubleAnimation =
                    new DoubleAnimation(0, new Duration(TimeSpan.FromMilliseconds(200)));
                // Parking is chained to the end of the collapse, so the button slides only after
                // the drop-down is closed.
                doubleAnimation.Completed += _onHideToolBarCompleted;
                DropDown.BeginAnimation(HeightProperty, doubleAnimation);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private void _startHideTimer()
        {
            try
            {
                // The old timer is stopped and unsubscribed, so only the newest countdown fires.
                // Each leave restarts the full two seconds.
                if (_hideTimer != null)
                {
                    _hideTimer.Stop();
                    _hideTimer.Tick -= _onToolBarPullBack;
                }

                _hideTimer = new DispatcherTimer
                {
                    Interval = new TimeSpan(0, 0, 0, 2, 0)
                };
                _hideTimer.Tick += _onToolBarPullBack;
                _hideTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _onSettingClick(object sender, RoutedEventArgs e)
        {
            // While this popup is open, _onToolBarLeave does not start the hide timer.
            RatePopup.IsOpen = true;
        }

        private void _onExitBtnClick(object sender, RoutedEventArgs args)
        {
            try
            {
                _vm?.OnExitClick();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _onFullScreenClick(object sender, RoutedEventArgs args)
        {
            try
            {
                _vm?.OnFullScreenClick();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _onWindowModeClick(object sender, RoutedEventArgs args)
        {
            try
            {
                _vm?.OnWindowModeClick();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _onKeyDown(object sender, KeyEventArgs args)
        {
            try
            {
                if (args.Key == Key.Escape)
                {
                    // Escape turns off the move limit while keeping the local cursor shown.
                    InputWrapper.InputWrapper_ConfigLocalCursor(true, false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Visible cursor data whose image hash differs from data_md5 is discarded before any UI
        /// work. Otherwise the cursor change and the mouse mode switch run in the delegate passed
        /// to InvokeOnUIAsync.
        /// </summary>
        private void _onUpdateCursor(ZENTERIX.CloudCursorData data)
        {
            try
            {
                if (data.visable == 1)
                {
                    // The comparison ignores case, so hex digests differing only in letter case
                    // still match.
                    if (string.Compare(data.data_md5, BelvaTra.Tools.StringTools.GetBytesMD5(data.cursor_image_data.ToArray()), StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        LogHelper.LogInfo("remote md5 != local md5");
                        return;
                    }
                }
                
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        var stream = data.cursor_image_data.ToArray();
                        // An empty image or a visable value of 0 hides the cursor. Any value other
                        // than 0 or 1 skips the hash check above and still uses the image.
                        if (stream.Length == 0 || data.visable == 0)
                        {
                            Cursor = Cursors.None;
                        }
                        else
                        {
                            if (_cursorSet.ContainsKey(data.data_md5))
                            {
                                Cursor = _cursorSet[data.data_md5];
                            }
                            else
                            {
                                // The cursor is built with its hotspot at (5, 5) and cached under
                                // data_md5.
                                var cursor = CursorHelper.InternalCreateCursor(
                                    BitmapSourceToBitmap(LoadImage(stream), data.cursor_image_type), 5, 5);
                                Cursor = cursor;
                                _cursorSet.Add(data.data_md5, cursor);
                            }
                        } 

                        // Relative mouse mode is on whenever visable is not 1, including when the
                        // cursor is hidden.
                        InputWrapper.InputWrapper_SetMouseRelativeMode(data.visable != 1);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Adds the pointer's movement since the press to the transform, then clamps it. X stays
        /// within half a button of each window edge, and Y stays between 0 and Height minus the
        /// button height. For example, with Width 200 and FloatBtn.Width 30, X is held to [-85,
        /// 85]. The Thickness here only stores the bounds and is never applied as a margin.
        /// </summary>
        private void _moveFloatBtn(MouseEventArgs args)
        {
            var p = args.GetPosition(FloatBtnRoot);
            var moveX = _floatBtnRootTranslateTransform.X + (p.X - _dragOffset.X);
            var moveY = _floatBtnRootTranslateTransform.Y + (p.Y - _dragOffset.Y);
            var margin = new Thickness(-(Width / 2) + FloatBtn.Width / 2, 0, Width / 2 - FloatBtn.Width / 2, Height - FloatBtn.Height);
            _floatBtnRootTranslateTransform.X = moveX < margin.Left ? margin.Left : (moveX > margin.Right ? margin.Right : moveX);
            _floatBtnRootTranslateTransform.Y = moveY < margin.Top ? margin.Top : (moveY > margin.Bottom ? margin.Bottom : moveY);
            LogHelper.LogInfo($"newX:{moveX},newY:{moveY},top:{margin.Top},left:{margin.Left},right:{margin.Right},bottom:{margin.Bottom},width:{FloatBtn.Width},height:{FloatBtn.Height}");
            // Any nonzero movement turns the eventual release into a drag instead of a click.
            if (Math.Abs(p.X - _dragOffset.X) > 0 || Math.Abs(p.Y - _dragOffset.Y) > 0)
                _isMouseMoved = true;
        }

        /// <summary>
        /// Returns null for empty input. OnLoad decodes the pixels during EndInit, so disposing the
        /// stream afterwards is fine, and Freeze makes the image usable from other threads.
        /// </summary>
        private static BitmapImage LoadImage(byte[] imageData)
        {
            if (imageData == null || imageData.Length == 0)
                return null;
            var image = new BitmapImage();
            using (var mem = new MemoryStream(imageData))
            {
                mem.Position = 0;
                image.BeginInit();
                image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = null;
                image.StreamSource = mem;
                image.EndInit();
            }
            image.Freeze();
            return image;
        }

        /// <summary>
        /// A type of "1" selects PNG encoding, and every other value, null included, selects BMP.
        /// </summary>
        public static System.Drawing.Bitmap BitmapSourceToBitmap(BitmapSource source, string type)
        {
            using (var ms = new MemoryStream())
            {

                BitmapEncoder encoder;
                if (string.CompareOrdinal(type, "1") == 0)
                {
                    encoder = new PngBitmapEncoder();
                }
                else
                {
                    encoder = new BmpBitmapEncoder();
                }

                encoder.Frames.Add(BitmapFrame.Create(source));
                encoder.Save(ms);
                // System.Drawing.Bitmap requires its stream to stay open for the bitmap's
                // lifetime, so a copy that does not depend on this stream is returned.
                using (var streamBitmap = new System.Drawing.Bitmap(ms))
                {
                    return new System.Drawing.Bitmap(streamBitmap);
                }
            }
        }

        internal void OnBeginLiveBtnClick(object sender, RoutedEventArgs e)
        {
            _vm.BeginLive();
        }

        internal void OnEndLiveBtnClick(object sender, RoutedEventArgs e)
        {
            _vm.EndLive(true, true);
        }

        private void PublicChatDragRegion_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void PublicChatDragRegion_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void PublicChatDragRegion_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void _onLowRateClick(object sender, RoutedEventArgs e)
        {
            // Closing the popup also fires its Closed handler, which restarts the hide timer.
            _vm?.ChangeRate(GamePlayerProxy.RateLevel.RateLow);
            RatePopup.IsOpen = false;
        }

        private void _onMediumRateClick(object sender, RoutedEventArgs e)
        {
            _vm?.ChangeRate(GamePlayerProxy.RateLevel.RateMedium);
            RatePopup.IsOpen = false;
        }

        private void _onHighRateClick(object sender, RoutedEventArgs e)
        {
            _vm?.ChangeRate(GamePlayerProxy.RateLevel.RateHigh);
            RatePopup.IsOpen = false;
        }

        private void _onResFullClick(object sender, RoutedEventArgs args)
        {
            try
            {
                // Switches the video to aspect fill, while _onResAspectFitClick picks aspect fit.
                _vm.ResType = GamePlayerProxy.ResolutionType.YCMEDIA_VIDEORATIOMODE_ASPECT_FILL;
            }

            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void _onResAspectFitClick(object sender, RoutedEventArgs args)
        {
            try
            {
                _vm.ResType = GamePlayerProxy.ResolutionType.YCMEDIA_VIDEORATIOMODE_ASPECT_FIT;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal void OnArrow_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Flipping the property runs its width animation. The new state is then copied to
                // the view model.
                bOpenPublicChatToolbar = !bOpenPublicChatToolbar;
                _vm.IsPCToolBarOpen = bOpenPublicChatToolbar;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        internal void OnBarrageClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception from the toggle is silently ignored.
                _vm.bIsShowBarrage = !_vm.bIsShowBarrage;

            }
            catch
            {
            }

        }
        internal void OnMicClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Flips the flag first, then passes the new value to the view model's microphone
                // setter.
                _vm.bIsMicOpen = !_vm.bIsMicOpen;
                _vm.SetMicphoneStatus(_vm.bIsMicOpen);
            }
            catch
            {
            }
        }
        internal void OnSettingClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // With this window as Owner, the settings window stays above it and closes when it
                // closes.
                var wnd = new LiveSettingWnd(_vm) { Owner = this };
                wnd.Show();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal void OnShutdownLiveClick(object sender, RoutedEventArgs e)
        {
            try
            {
                _vm?.ShowEndLiveTip();
            }
            catch
            {
            }
        }

    }
}
