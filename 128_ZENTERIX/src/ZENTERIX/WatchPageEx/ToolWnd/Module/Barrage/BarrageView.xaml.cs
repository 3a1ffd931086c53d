#nullable enable
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelvaTra;
using Zenterix.WatchPageEx.ToolWnd.Module.Barrage.ViewModel;
using Zenterix.WatchPageEx.ViewModel;
using BelvaTra.UI;
using BelvaTra.UI.Wnd;
using System.Threading;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Barrage
{
    /// <summary>
    /// BarrageView.xaml 的交互逻辑
    /// </summary>
    public class BarrageView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        private BarrageViewModel vm = null!;
        private BarrageViewBase _baseBarrageCtrl = null!;
        private BarrageViewCtrl _BarrageViewCtrl = null!;
        private bool _bLoaded = false;
        public FadeInWeightEffect _fadeEffect => _BarrageViewCtrl._fadeEffect;
        private System.Windows.Window _videoWindow = null!;
        private nint _toolHwnd = default;

        [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
        internal global::System.Windows.Controls.Grid Base = null!;

        [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
        internal global::Zenterix.WatchPageEx.ToolWnd.Module.Barrage.BarrageViewCtrl BarrageViewCtrl = null!;

        private bool _contentLoaded;

        public BarrageView()
        {
            InitializeComponent();
            vm = BarrageViewModel.Instance;
            vm.barrageView = this;
            _BarrageViewCtrl = BarrageViewCtrl;
            _baseBarrageCtrl = _BarrageViewCtrl.Ctrl;
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
            this.IsVisibleChanged += OnVisableChange;
            this.SizeChanged += OnSizeChanged;
            vm.EnterRoom = OnEnterRoom;
            vm.OutRoom = OnOutRoom;
            _bLoaded = true;
            WatchVM.Instance.DoOnBarrageSettingChange();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        private void OnSyncWindowInitialized(object sender, EventArgs e)
        {
            _BarrageViewCtrl.Visibility = Visibility;
            _fadeEffect.ImgFade = 1;
        }

        public Window GetVideoWindow()
        {
            Window? window = FXService.Instance.GetTopWnd();
            while (window != null)
            {
                if (window.GetType().Name == "VideoWindow")
                    return window;
                window = window.Owner;
            }
            return null!;
        }

        private void OnActivated(object sender, EventArgs e)
        {
            return;
        }

        private void OnSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            return;
        }

        private void OnEnterRoom()
        {
            WatchVM.Instance.DoOnBarrageSettingChange();
            BarrageViewModel.Instance.getEffectsMessengerList(WatchVM.Instance.lCurPid);
        }

        private void OnOutRoom()
        {
            if (BarrageViewModel.Instance.changePidHint != null)
            {
                BarrageViewModel.Instance.changePidHint(0L);
            }
            _baseBarrageCtrl.Clear();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            _bLoaded = false;
        }

        private void OnVisableChange(object sender, DependencyPropertyChangedEventArgs e)
        {
            _BarrageViewCtrl.Visibility = Visibility;
        }

        public void DoBarrageVisible(bool bVisible)
        {
            try
            {

                _baseBarrageCtrl.DoBarrageVisible(bVisible);
                if (_bLoaded)
                {
                    vm.IsVisable();
                }
            }
            catch (Exception)
            {

            }
        }

        #region AI弹幕画图
        /// <summary>
        /// 清理图层
        /// </summary>
        private void ClearAiBarrageImage()
        {

        }

        private void UpdateAiBarrageImage(Point[] points)
        {
            int nLinewidth = 10;
            string backgroudColor = "#FFD3CFC7";
            string paintColor = "#FFD300C7";

            Rect rect = new();
            try
            {
                DrawingVisual drawingVisual = new();
                DrawingContext? context = drawingVisual.RenderOpen();

                SolidColorBrush scbackgroud = new((Color)(ColorConverter.ConvertFromString(backgroudColor)));
                Pen pen = new(
                    new SolidColorBrush((Color)(ColorConverter.ConvertFromString(paintColor))), nLinewidth)
                {
                    StartLineCap = PenLineCap.Round,
                    EndLineCap = PenLineCap.Round,
                };

                List<LineSegment> lines = new();
                foreach (var p in points)
                {
                    LineSegment line = new(p, true)
                    {
                        IsSmoothJoin = true,
                        IsStroked = true,
                    };
                    lines.Add(line);
                }

                PathFigure pathfigure = new(points.First(), lines, true);
                PathGeometry pathgeo = new();
                pathgeo.Figures.Add(pathfigure);

                context.DrawGeometry(scbackgroud, pen, pathgeo);

                context.Close();
                context = null;
                // 创建一个WriteableBitmap对象
                WriteableBitmap dc = new((int)rect.Width, (int)rect.Height, 96, 96, PixelFormats.Pbgra32, null);


                // 创建一个字节数组来保存位图的像素数据
                byte[] pixels = new byte[(int)rect.Width * (int)rect.Height * 4];

                // 创建一个RenderTargetBitmap对象
                RenderTargetBitmap rtb = new((int)rect.Width, (int)rect.Height, 96, 96, PixelFormats.Pbgra32);

                // 渲染控件到RenderTargetBitmap
                rtb.Render(drawingVisual);

                int stride = (rtb.PixelWidth * rtb.Format.BitsPerPixel + 7) / 8;
                rtb.CopyPixels(pixels, stride, 0);
                rtb.Freeze();

                // 将数据复制到WriteableBitmap
                dc.Lock();
                Int32Rect rect1 = new(0, 0, (int)rect.Width, (int)rect.Height);
                dc.WritePixels(rect1, pixels, stride, 0);
                dc.AddDirtyRect(rect1);
                dc.Unlock();
                dc.Freeze();

            }
            catch
            {

            }
        }
        #endregion

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            var resourceLocater = new Uri("/Zenterix.WatchPageEx;V7.5.0.0;component/toolwnd/module/barrage/ui/barrageview.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
        internal Delegate _CreateDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "5.0.6.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    Base = (Grid)target;
                    break;
                case 2:
                    this.BarrageViewCtrl = (Zenterix.WatchPageEx.ToolWnd.Module.Barrage.BarrageViewCtrl)target;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
