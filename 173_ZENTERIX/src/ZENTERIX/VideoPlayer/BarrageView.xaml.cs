/*
 * Shows barrage content through a separate sync popup window that is kept stacked against the
 * window hosting this control. The constructor links the view to the singleton view model, which
 * calls back on room enter and exit to attach or detach the content. Loading creates the sync
 * control, and its WindowInitialized handler gives it the content, the render mode and the host
 * handle it must stay behind. Activation, resize, mode change and visibility toggling repeat the
 * same two SetWindowPos calls: raise the host window to the top, then put the popup directly
 * beneath it. The visibility of the popup and of the Base panel follows vm.IsVisable().
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Zenterix.VideoPlayer.ViewModel;
using Zenterix.VideoPlayer.ViewModel.Win32;
using BelvaTra;
using BelvaTra.UI;
using System.Threading.Tasks;
using Zenterix.VideoPlayer.Module.Barrage.Sharder;
using System.Windows.Interop;
using System.Windows.Media.Effects;

namespace Zenterix.VideoPlayer
{
    /// <summary>
    /// BarrageView.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageView : UserControl
    {
        /// <summary>
        /// Singleton view model; the constructor registers this instance as its barrageView so the
        /// view model can call back into it.
        /// </summary>
        private BarrageViewModel vm;

        /// <summary>
        /// Forwards to the fade effect owned by _BarrageViewCtrl; OnSyncWindowInitialized sets its
        /// ImgFade to 1.
        /// </summary>
        public FadeInWeightEffect _fadeEffect => _BarrageViewCtrl._fadeEffect;

        /// <summary>
        /// Content shown inside the sync popup; it is created with the view and attached again on
        /// each room enter.
        /// </summary>
        Module.Barrage.BarrageViewCtrl _BarrageViewCtrl = new Module.Barrage.BarrageViewCtrl();
        /// <summary>
        /// Inner control taken from _BarrageViewCtrl.Ctrl; visibility toggling and right-click
        /// handling are delegated to it.
        /// </summary>
        private BarrageViewBase _baseBarrageCtrl;
        public AiBarrageMaskEffect _maskEffect = new AiBarrageMaskEffect();
        /// <summary>
        /// Created on the first load and set back to null on unload; the handlers check for null
        /// between those points.
        /// </summary>
        private ObroLia.SyncChromeCtrl _syncPopupCtrl;
        /// <summary>
        /// Keeps OnLoaded to one setup per load/unload cycle, and tells DoBarrageVisible whether
        /// the popup exists yet.
        /// </summary>
        private bool _bLoaded = false;
        private Window _videoWindow = null;
        public BarrageView()
        {
            InitializeComponent();
            _baseBarrageCtrl = _BarrageViewCtrl.Ctrl;
            vm = BarrageViewModel.Instance();

            vm.barrageView = this;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            IsVisibleChanged += OnVisableChange;
            SizeChanged += OnSizeChanged;
            MouseRightButtonUp += OnMouseRightButtonUp;
            // Both callbacks hand their popup work to the UI thread before they touch the sync
            // control.
            vm.EnterRoom = OnEnterRoom;
            vm.OutRoom = OnOutRoom;
            PlayerVM.Instance.ActClosePopups += OnModeChange;
        }

        private void OnModeChange()
        {
            // 0x0053 is 0x1|0x2|0x10|0x40, so only the z-order changes: the window is shown but
            // not resized, moved or activated. A zero insert-after handle is HWND_TOP, which
            // raises the host window; the second call inserts the popup right after the host,
            // directly below it.
            var flags = 0x0053; // SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE | SWP_SHOWWINDOW
            User32.SetWindowPos(_toolHwnd, new IntPtr(0), 0, 0, 0, 0, flags);
            if (_syncPopupCtrl != null)
                User32.SetWindowPos(_syncPopupCtrl.GetSyncHwnd(), _toolHwnd, 0, 0, 0, 0, flags);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // WPF can raise Loaded again for an element that is already loaded, so repeat calls
            // return here.
            if (_bLoaded)
                return;
            _bLoaded = true;
            var parent = Window.GetWindow(this);
            // The sync control attaches to the host window's owner if there is one, and otherwise
            // to the host window itself.
            var mWnd = parent.Owner;
            if (_syncPopupCtrl != null)
                return;
            if (mWnd != null)
            {
                _syncPopupCtrl = new ObroLia.SyncChromeCtrl(mWnd);
            }
            else
            {
                _syncPopupCtrl = new ObroLia.SyncChromeCtrl(parent);
            }

            // Content is not set here; that waits for WindowInitialized, when the popup's own
            // window exists.
            _syncPopupCtrl.WindowInitialized += OnSyncWindowInitialized;
            Base.Children.Add(_syncPopupCtrl);
            // Base stays collapsed until the delayed task below sets the click-through and
            // no-activate options and then restores visibility from the view model.
            Base.Visibility = Visibility.Collapsed;
            // The one-second wait runs on a pool thread. The UI work is marshalled back and checks
            // _syncPopupCtrl again, because an unload during the wait sets it to null.
            Task.Run(() =>
            {
                //  等待一秒
                System.Threading.Thread.Sleep(1000);
                Helper.InvokeOnUI(() =>
                {
                    if (_syncPopupCtrl != null)
                    {
                        _syncPopupCtrl.HitFilterOption = 1;//穿透选项
                        _syncPopupCtrl.NoActivateOption = 1;//无激活选项
                    }

                    Base.Visibility = vm.IsVisable() ? Visibility.Visible : Visibility.Collapsed;
                });
            });

        }

        private void OnSyncWindowInitialized(object sender, EventArgs e)
        {
            // Copies this control's current visibility to the content and the popup so all three
            // start the same.
            _BarrageViewCtrl.Visibility = Visibility;
            if (_syncPopupCtrl != null)
            {
                _syncPopupCtrl.SoftwareRender = FXService.Instance.bUseSoftwareRenderMode ? 1 : 0;
                _syncPopupCtrl.SetDisplayContent(_BarrageViewCtrl);
                _syncPopupCtrl.Visibility = Visibility;
                // EnsureHandle creates the host window's HWND if it does not exist yet. It is
                // stored in _toolHwnd, and every later re-stacking call uses that field.
                _toolHwnd = (new WindowInteropHelper(Window.GetWindow(this))).EnsureHandle();
                _syncPopupCtrl.SetHwndInsertAfter(_toolHwnd);
                FXService.Instance.MainWnd.Activated += OnActivated;
                _videoWindow = GetVideoWindow();
                _fadeEffect.ImgFade = 1;
            }
        }

        /// <summary>
        /// Walks from the top window up the Owner chain and returns the first window whose runtime
        /// type name is "VideoWindow". It returns null when the chain ends without a match.
        /// Example: a dialog owned by a VideoWindow returns the VideoWindow after one step.
        /// </summary>
        public Window GetVideoWindow()
        {
            Window wnd = FXService.Instance.GetTopWnd();
            while (wnd != null)
            {
                if (wnd.GetType().Name == "VideoWindow")
                    return wnd;
                if (wnd.Owner == null)
                    break;
                wnd = wnd.Owner;
            }
            return null;
        }

        private void OnActivated(object sender, EventArgs e)
        {
            // Re-stacking is skipped when iRoomWndModel is 1. Otherwise it runs only while the
            // host window is visible and a room has been entered.
            if(PlayerVM.Instance.iRoomWndModel != 1)
            {
                if (User32.IsWindowVisible(_toolHwnd) != 0
                     && PlayerVM.Instance.bEnterRoom)
                {
                    var flags = 0x0053; // SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE | SWP_SHOWWINDOW
                    User32.SetWindowPos(_toolHwnd, new IntPtr(0), 0, 0, 0, 0, flags);
                    if (_syncPopupCtrl != null)
                        User32.SetWindowPos(_syncPopupCtrl.GetSyncHwnd(), _toolHwnd, 0, 0, 0, 0, flags);
                }

            }
           
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Uses the same visibility and room check as OnActivated, but without the
            // iRoomWndModel test.
            if (User32.IsWindowVisible(_toolHwnd) != 0
                 && PlayerVM.Instance.bEnterRoom)
            {
                var flags = 0x0053; // SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE | SWP_SHOWWINDOW
                User32.SetWindowPos(_toolHwnd, new IntPtr(0), 0, 0, 0, 0, flags);
                if (_syncPopupCtrl != null)
                    User32.SetWindowPos(_syncPopupCtrl.GetSyncHwnd(), _toolHwnd, 0, 0, 0, 0, flags);
            }
        }
        private void OnEnterRoom()
        {
            if (_syncPopupCtrl != null && _BarrageViewCtrl != null)
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    _syncPopupCtrl.SetDisplayContent(_BarrageViewCtrl);
                });
            }
        }

        private void OnOutRoom()
        {
            if (_syncPopupCtrl != null)
            {
                // Resets the pid hint through the view model's callback with 0 before the content
                // is removed.
                if (BarrageViewModel.Instance().changePidHint != null)
                    BarrageViewModel.Instance().changePidHint(0);
                
                Helper.InvokeOnUIAsync(() =>
                {
                    _syncPopupCtrl.RemoveDisplayContent();
                });
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Clearing the flag and dropping the popup lets the next Loaded build a fresh sync
            // control.
            _bLoaded = false;

            if (_syncPopupCtrl != null)
            {
                _syncPopupCtrl.WindowInitialized -= OnSyncWindowInitialized;
                Base.Children.Remove(_syncPopupCtrl);
                _syncPopupCtrl = null;
            }
        }

        private void OnVisableChange(object sender, DependencyPropertyChangedEventArgs e)
        {
            _BarrageViewCtrl.Visibility = Visibility;
            if (_syncPopupCtrl != null)
            {
                _syncPopupCtrl.Visibility = Visibility;
                // Only a change to visible refreshes the handle the popup is stacked behind.
                if (Visibility == Visibility.Visible)
                {
                    var toolHwnd = (new WindowInteropHelper(Window.GetWindow(this))).EnsureHandle();
                    _syncPopupCtrl.SetHwndInsertAfter(toolHwnd);
                }
            }
        }

        //弹幕显示隐藏
        public void DoBarrageVisible(bool bVisible)
        {
            // Any exception here is swallowed, so a failed toggle keeps whatever state it had
            // reached.
            try
            {
                _baseBarrageCtrl.DoBarrageVisible(bVisible);
                // Before the first load there is no popup, so only the inner control is toggled.
                if (_bLoaded)
                {
                    // The popup and Base take their visibility from vm.IsVisable(), not directly
                    // from bVisible.
                    var visibility = vm.IsVisable() ? Visibility.Visible : Visibility.Collapsed;
                    _syncPopupCtrl.Visibility = visibility;
                    Base.Visibility = visibility;
                    if (bVisible)
                    {
                        var toolHwnd = (new WindowInteropHelper(Window.GetWindow(this))).EnsureHandle();
                        // After a 500 ms delay the popup is re-anchored behind the host and both
                        // windows are re-stacked on the UI thread. The null-conditional covers an
                        // unload during the wait.
                        _ = Task.Factory.StartNew(async () =>
                        {
                            await Task.Delay(500);
                            Helper.InvokeOnUIAsync(() =>
                            {
                                _syncPopupCtrl?.SetHwndInsertAfter(toolHwnd);
                                var flags = 0x0053; // SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE | SWP_SHOWWINDOW
                                User32.SetWindowPos(toolHwnd, new IntPtr(0), 0, 0, 0, 0, flags);
                                if (_syncPopupCtrl != null)
                                    User32.SetWindowPos(_syncPopupCtrl.GetSyncHwnd(), _toolHwnd, 0, 0, 0, 0, flags);

                            });
                        });
                    }

                }
            }
            catch (Exception) { }
        }

        public void OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Right-clicks on this control are forwarded to the inner barrage control.
            _baseBarrageCtrl.OnMouseRightButtonUp(sender, e);
        }

        void ClearAiBarrageImage()
        {
        }

        /// <summary>
        /// Draws the closed polygon through points, filled and bordered with round caps, into a
        /// DrawingVisual. It then renders that into a RenderTargetBitmap and copies the pixels into
        /// a frozen WriteableBitmap. Any exception is caught and ignored.
        /// </summary>
        void UpdateAiBarrageImage(Point[] points)
        {
            const int nBoarderThinkness = 10;
            const string sBoardColor = "#FFD3CFC7";
            const string sPenColor = "#FFD300C7";
            Rect rectMask = new Rect();

            
            try
            {
                DrawingVisual newVisual = new DrawingVisual();
                DrawingContext dc = newVisual.RenderOpen();
                Brush bgBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString(sBoardColor));//brush used for the background
                Pen border = new Pen(new SolidColorBrush((Color)ColorConverter.ConvertFromString(sPenColor)), nBoarderThinkness); //Pen used for the border of the segment
                border.StartLineCap = PenLineCap.Round;
                border.EndLineCap = PenLineCap.Round;//set linecap to round
                List<LineSegment> lines = new List<LineSegment>();
                foreach (var p in points)
                {
                    var line = new LineSegment(p, true);
                    line.IsSmoothJoin = true;
                    line.IsStroked = true;
                    lines.Add(line);
                }
                // The figure starts at the first point and is closed. An empty array makes First
                // throw, and the catch below absorbs that.
                var figure = new PathFigure(points.First(), lines, true);
                var geometry = new PathGeometry();
                geometry.Figures.Add(figure);
                dc.DrawGeometry(bgBrush, border, geometry);
                dc.Close();
                dc = null;

                WriteableBitmap mask = new WriteableBitmap((int)rectMask.Width, (int)rectMask.Height, 96, 96, PixelFormats.Pbgra32, null);
                var colorArray = new byte[(int)rectMask.Width * (int)rectMask.Height * 4]; // There are 4 bytes per pixel in Pbgra32

                var renderTargetMask = new RenderTargetBitmap(
                    (int)rectMask.Width, (int)rectMask.Height, // Size
                    96, 96,                // Resolution
                    PixelFormats.Pbgra32); // Rendering format

                renderTargetMask.Render(newVisual);

                // Stride is the number of bytes per row, rounded up to whole bytes. For Pbgra32 at
                // 32 bits per pixel, a width of 100 gives (3200+7)/8 = 400.
                var stride = (renderTargetMask.PixelWidth * renderTargetMask.Format.BitsPerPixel + 7) / 8;
                renderTargetMask.CopyPixels(colorArray, stride, 0);
                renderTargetMask.Freeze();
                mask.Lock();

                // Update Writeable bitmap with the colorArray to the image.
                var rect = new Int32Rect(0, 0, (int)rectMask.Width, (int)rectMask.Height);
                mask.WritePixels(rect, colorArray, stride, 0);
                mask.AddDirtyRect(rect);
                mask.Unlock();
                mask.Freeze();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Host window handle set in OnSyncWindowInitialized; it stays zero until then.
        /// </summary>
        private nint _toolHwnd;
    }
}
