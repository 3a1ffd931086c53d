/*
 * Shows a tip placed near the effect-filter control and hides it again after ten seconds or when
 * its close button is clicked. Whether the tip is visible is held in a shared ToolBarVM flag, and
 * a timer restarted on each opening drives the automatic close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Timer = System.Timers.Timer;

namespace Zenterix.ChatView.Module.ToolBar.EffectFilter
{
    /// <summary>
    /// AnchorTipCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class AnchorTipCtrl : UserControl
    {

        private Timer anchorTipHideTimer;
        public AnchorTipCtrl()
        {
            this.InitializeComponent();
            this.DataContext = ToolBarVM.Instance;
            if (anchorTipHideTimer == null)
            {
                //初始化计时器，十秒没操作默认关闭
                anchorTipHideTimer = new Timer();
                anchorTipHideTimer.Interval = 10000;
                anchorTipHideTimer.Elapsed += Timer_Tick;
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            CloseAnchorTip();
        }

        public void DelayShowAnchorTip()
        {
            if (ToolBarVM.Instance.bIsShowAnchorTip)
            {
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    var point = ToolBarVM.Instance.ctrleffectfilter.TranslatePoint(new Point(0, 0), ToolBarVM.Instance.ctrlPopupParent);
                    // The left edge sits 200 units left of the filter control's position inside
                    // the popup parent, so a control at X 500 gives a left margin of 300; the
                    // bottom margin of 90 lifts the tip.
                    this.Margin = new Thickness(point.X - 200, 0, 0, 90);
                });
                OpenAnchorTip();
            }
        }

        private void TipPopup_Close_click(object sender, RoutedEventArgs e)
        {
            CloseAnchorTip();
        }

        /// <summary>
        /// 关闭主播TIP及计时器
        /// </summary>
        public void CloseAnchorTip()
        {
            anchorTipHideTimer.Stop();
            ToolBarVM.Instance.bShowAnchorTip = false;
        }

        /// <summary>
        /// 显示主播TIP及计时器
        /// </summary>
        private void OpenAnchorTip()
        {
            // Stopping before starting restarts the countdown, so reopening the tip gives a full
            // ten seconds again.
            if (anchorTipHideTimer.Enabled)
            {
                anchorTipHideTimer.Stop();
            }
            anchorTipHideTimer.Start();
            ToolBarVM.Instance.bShowAnchorTip = true;
        }
    }
}
