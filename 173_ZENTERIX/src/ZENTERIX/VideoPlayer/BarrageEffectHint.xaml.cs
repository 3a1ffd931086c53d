/*
 * Shows a barrage hint banner over the player that slides in from the right edge, holds, then
 * slides out to the left. The control attaches itself to the shared BarrageViewModel, which drives
 * it through two callbacks: playHint starts the slide and changePidHint hides the banner when the
 * pid changes. The banner width is sized from the measured text of whichever message set the view
 * model has flagged.
 */
using Zenterix.VideoPlayer.ViewModel;
using System;
using System.Globalization;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Timers;
using System.Windows.Media.Animation;
using BelvaTra.UI;
using System.Windows.Threading;

namespace Zenterix.VideoPlayer
{
    /// <summary>
    /// BarrageEffectHint.xaml 的交互逻辑
    /// </summary>
    public partial class BarrageEffectHint : UserControl
    {
        private DoubleAnimationUsingKeyFrames cartoon;
        BarrageViewModel vm;
        int iThisWidth;//播放器宽度
        /// <summary>
        /// Holds the last pid seen by ChangePid; it starts at 0, so the first call with any nonzero
        /// pid hides the banner.
        /// </summary>
        long lThisPid;

        #region public function

        public BarrageEffectHint()
        {
            this.InitializeComponent();
            vm = BarrageViewModel.Instance();
            // The view model keeps a reference back to this control, and the control also becomes
            // the binding source for its XAML.
            vm.barrageHint = this;
            this.DataContext = vm;
            this.Loaded += BarrageEffectHint_Loaded;
            vm.playHint += EnterAnimation;
            vm.changePidHint += ChangePid;
        }

        public void EnterAnimation()
        {
            cartoon = new DoubleAnimationUsingKeyFrames();

            if (vm.bBarVis)
            {
                // The width is the measured text width at size 24 plus 84 units of fixed padding;
                // if none of the three flags is set, the previous width is kept.
                this.Width = MeasureTextWidth(BarMsg1.Text, 24).WidthIncludingTrailingWhitespace + 84;
            }
            else if(vm.bBarNotVis)
            {
                this.Width = MeasureTextWidth(BarNotMsg1.Text, 24).WidthIncludingTrailingWhitespace + MeasureTextWidth(BarNotMsg2.Text, 24).WidthIncludingTrailingWhitespace + 84;
            }
            else if (vm.bBarEffNotVis)
            {
                this.Width = MeasureTextWidth(BarEffNotMsg1.Text, 24).WidthIncludingTrailingWhitespace + MeasureTextWidth(BarEffNotMsg2.Text, 24).WidthIncludingTrailingWhitespace + 84;
            }
            this.Visibility = Visibility.Visible;
            TranslateTransform startTransform = new TranslateTransform();
            startTransform.X = vm.PlayerWidth;
            this.hint.RenderTransform = startTransform;
            // The player width is captured here so Cartoon_Completed can tell whether the finished
            // slide ended fully off-screen at -PlayerWidth.
            iThisWidth = (int)vm.PlayerWidth;
            cartoon.KeyFrames = new DoubleKeyFrameCollection();
            // The key frames give X = PlayerWidth at 0 s, 0 at 1 s, 0 at 6 s and -PlayerWidth at 7
            // s; with an 800-wide player the banner slides in over 1 s, rests for 5 s, then leaves
            // to -800 over the last second.
            cartoon.KeyFrames.Add(new LinearDoubleKeyFrame(vm.PlayerWidth, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))));
            cartoon.KeyFrames.Add(new LinearDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
            cartoon.KeyFrames.Add(new LinearDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(6))));
            cartoon.KeyFrames.Add(new LinearDoubleKeyFrame(-vm.PlayerWidth, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(7))));
            cartoon.Completed += Cartoon_Completed;
            TranslateTransform slideTransform = new TranslateTransform();
            this.hint.RenderTransform = slideTransform;
            slideTransform.X = vm.PlayerWidth;
            // Each call builds a fresh animation and transform, so a new hint restarts the slide
            // from the right edge.
            slideTransform.BeginAnimation(TranslateTransform.XProperty, cartoon);
        }

        public void ChangePid(long lPid)
        {
            if (lPid != lThisPid)
            {
                // Hiding is posted to the UI thread because the pid change can be raised from a
                // caller that is not on the dispatcher.
                BelvaTra.UI.Helper.InvokeOnUIAsync(()=>
                { this.Visibility = Visibility.Hidden;}
                    );
            }
            lThisPid = lPid;
        }

        #endregion

        #region private function

        private void BarrageEffectHint_Loaded(object sender, RoutedEventArgs e)
        {
        }
        
        void Cartoon_Completed(object sender, EventArgs e)
        {
            // Hides the banner only if the current transform sits at the negative of the width
            // captured at start; for example, with iThisWidth 800 it hides only when OffsetX is
            // -800.
            if (iThisWidth == -(int)hint.RenderTransform.Value.OffsetX)
            {
                this.Visibility = Visibility.Hidden;
                cartoon = null;
            }
        }

        private void hint_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        FormattedText MeasureTextWidth(string text, double fontSize)
        {
            // The DPI scale of this visual is passed as pixelsPerDip so the measured width matches
            // what renders on high-DPI screens.
            double pixelsPerDip = BelvaTra.UI.Wnd.DPIHelper.GetDpiFromVisual(this);
            // 基于dpi来计算文本宽度 实测发现此方法效果最好
            return new FormattedText(
                text,
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch),
                fontSize,
                this.Foreground, pixelsPerDip);
        }
        #endregion
    }
}
