/*
 * Applies an AI barrage mask to this control through a shader effect whose input channel is a
 * visual brush of an offscreen AiBarrageView. The constructor registers the control with the
 * BarrageViewModel singleton. Once the WatchVM flags allow it, BarrageMaskEnable queues MaskStart
 * on the UI thread for whichever control the view model holds and sets bReadyToMask. MaskStart
 * builds the mask grids once, sizes the offscreen view to the frame size from AiBarrageMaskVM and
 * sizes the grids to this control, and SizeChanged keeps the grids in step. MaskStop and Unloaded
 * swap in the blank image and shrink the offscreen view to 1×1.
 */
using Zenterix.WatchPageEx.ToolWnd.Module.Barrage.ViewModel;
using BelvaTra.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Zenterix.WatchPageEx.ToolWnd.Module.Barrage
{
    /// <summary>
    /// BarrageViewCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageViewCtrl : System.Windows.Controls.UserControl
    {
        BarrageViewModel vm;
        /// <summary>
        /// Attached as this.Effect only while masking; MaskStart sets MaskMinFade to 0 and MaskStop
        /// sets it back to 1.
        /// </summary>
        public FadeInWeightEffect _fadeEffect = new FadeInWeightEffect();

        private Grid MaskGrid;
        private Grid innerGrid;

        /// <summary>
        /// Not placed in this control's visual tree; it is drawn only through the VisualBrush that
        /// MaskStart builds.
        /// </summary>
        AiBarrageView _AiBarrageView = new AiBarrageView();

        /// <summary>
        /// Set by BarrageMaskEnable and cleared on unload; Loaded reads it so that a control
        /// enabled before loading keeps its mask.
        /// </summary>
        public bool bReadyToMask = false;

        public ImageBrush NullImage = new ImageBrush(new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Zenterix.WatchPageEx;Component/ToolWnd/Module/Barrage/Resources/BarrageView/none.png")));
        public BarrageViewCtrl()
        {
            InitializeComponent();
            this.Loaded += BarrageViewCtrl_Loaded;
            this.Unloaded += BarrageViewCtrl_Unloaded;
            this.SizeChanged += BarrageViewCtrl_SizeChanged;
            vm = BarrageViewModel.Instance;
            // The singleton keeps only the most recently constructed control, and that is the one
            // BarrageMaskEnable later starts.
            vm.barrageViewCtrl = this;
        }
        public void MaskStop()
        {
            // Queued on the UI thread, so callers on any thread can stop the mask.
            Helper.InvokeOnUIAsync(() =>
            {
                _fadeEffect.IChanel1 = NullImage;
                _fadeEffect.MaskMinFade = 1;
                _AiBarrageView.StopAiBarrage();
                _AiBarrageView.Width = 1;
                _AiBarrageView.Height = 1;
            });
        }
        private void BarrageViewCtrl_Unloaded(object sender, RoutedEventArgs e)
        {
            MaskStop();
            this.Effect = null;
            bReadyToMask = false;
        }
        private void BarrageViewCtrl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The grids exist only after the first MaskStart, so before then there is nothing to
            // resize.
            if (MaskGrid != null)
            {
                MaskGrid.Width = this.ActualWidth;
                MaskGrid.Height = this.ActualHeight;
                innerGrid.Width = this.ActualWidth;
                innerGrid.Height = this.ActualHeight;
            }
        }

        public void MaskStart()
        {
            _AiBarrageView.StartAiBarrage();
            this.Effect = this._fadeEffect;
            _fadeEffect.MaskMinFade = 0;
            // Built on the first start and reused afterwards, so the VisualBrush chain is not
            // rebuilt on every start.
            if (MaskGrid == null || innerGrid == null)
            {
                MaskGrid = new Grid();
                innerGrid = new Grid();
                MaskGrid.Background = new SolidColorBrush(Color.FromArgb(0x01, 0x00, 0x00, 0x00));
                // Uniform keeps the frame's aspect ratio; a 1920×1080 frame inside an 800×600 grid
                // is drawn at 800×450.
                VisualBrush vb = new VisualBrush { Stretch = Stretch.Uniform, Visual = _AiBarrageView };
                innerGrid.Background = vb;
                MaskGrid.Children.Add(innerGrid);
            }

            // Takes the size from the last UpdateAiBarrage call, which is 1×1 if no frame has
            // arrived.
            _AiBarrageView.Width = AiBarrageMaskVM.Instance.iFrameWidth; 
            _AiBarrageView.Height = AiBarrageMaskVM.Instance.iFrameHeight;

            MaskGrid.Width = this.ActualWidth;
            MaskGrid.Height = this.ActualHeight;
            innerGrid.Width = this.ActualWidth;
            innerGrid.Height = this.ActualHeight;

            _fadeEffect.IChanel1 = new VisualBrush { Visual = MaskGrid };
        }

        private void BarrageViewCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            if(!bReadyToMask)
            {
                MaskStop();
            }
        }

        public void BarrageMaskEnable()
        {
            // Masking needs barrage making and barrage display both on and a barrage make present,
            // plus either compatible mode or an unfiltered barrage effect.
            if (Zenterix.WatchPageEx.ViewModel.WatchVM.Instance.bUserBarrageMake 
                && Zenterix.WatchPageEx.ViewModel.WatchVM.Instance.bShowBarrage 
                && Zenterix.WatchPageEx.ViewModel.WatchVM.Instance.bHaveBarrageMake 
                && (Zenterix.WatchPageEx.ViewModel.WatchVM.Instance.bOpenBarrageCompatible 
                    || !Zenterix.WatchPageEx.ViewModel.WatchVM.Instance.bFilterBarrageEffect
                     && BarrageViewModel.Instance.HasBarrageEffect()))
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    BarrageViewModel.Instance.barrageViewCtrl.MaskStart();
                });
                // Set at once, even though the queued MaskStart may not have run yet.
                bReadyToMask = true;
            }
        }
    }
}
