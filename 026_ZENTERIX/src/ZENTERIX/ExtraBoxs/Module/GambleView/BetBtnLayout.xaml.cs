/*
 * Shows a bet popup for either side of a gamble item and forwards the expand buttons to the parent
 * item layout. Each bet click reads the LocalGambleInfo in DataContext, replaces any open
 * BetWindow with a new one owned by the host window, and places it just above the clicked button.
 * Loaded subscribes once to the host window's LocationChanged, Unloaded removes that handler, and
 * a move of the host window closes the popup. Init must be called with the parent layout before
 * the expand buttons have any effect.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Zenterix.ExtraBoxs.Module.GambleView.Model;
using Zenterix.ExtraBoxs.Module.GambleView.ViewModel;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.UI.Controls.Buttons;
using BelvaTra.UI.Wnd;
using BelvaTra.Report;

namespace Zenterix.ExtraBoxs.Module.GambleView
{
    /// <summary>
    /// BetBtnLayout.xaml 的交互逻辑
    /// </summary>
    public partial class BetBtnLayout : UserControl
    {
        private BetWindow BetWnd = null;// 下注浮窗
        /// <summary>
        /// Pairs Loaded with Unloaded so the LocationChanged handler is attached at most once,
        /// since Loaded can fire again each time the control re-enters the visual tree.
        /// </summary>
        private bool IsInit = false;    // 初始化
        private GambleItemLayout itemLayout = null; // 父级下注项布局 
        private Window hookedWnd = null; // 已监听位置变化的主窗口

        public BetBtnLayout()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(GambleItemLayout layout)
        {
            try
            {
                // Kept for OpenAGambleBtn_Click and OpenBGambleBtn_Click; while it is null those
                // clicks do nothing.
                itemLayout = layout;
            }
            catch (Exception e)
            {
                LogUtils.Error("ExtraBoxs.GambleView", e.Message);
            }
        }
        /// <summary>
        /// 下注选项A
        /// </summary>
        private void BetAButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WelriTo.ReportEvent("Click/Audience/LiveRoom/Quiz/Bohnanza");
                LogUtils.Log("ExtraBoxs.GambleView", "BetA Button Clicked");

                LocalGambleInfo gambleInfo = this.DataContext as LocalGambleInfo;
                // A missing DataContext or a side id of zero or less stops here, before any
                // existing popup is touched.
                if (gambleInfo == null || gambleInfo.UnitAId <= 0)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "GambleAInfo Is Invaild");
                    return;
                }

                FXTextButton btn = sender as FXTextButton;
                if (btn == null)
                {
                    return;
                }

                // 若BetWnd已经弹出, 则先关闭
                if (BetWnd != null && BetWnd.IsVisible)
                {
                    BetWnd.Close();
                    BetWnd = null;
                }

                // 获取主窗体
                var ownerWindow = Window.GetWindow(this);
                // After the block above BetWnd is null or hidden, so this branch runs and a fresh
                // BetWindow owned by the host window is built on every click.
                if (BetWnd == null || !BetWnd.IsVisible)
                {
                    BetWnd = new BetWindow();
                    BetWnd.Owner = ownerWindow;
                }

                // The button's top-left corner comes back in screen pixels and is divided by the
                // DPIHelper value before use as window coordinates; for example pos (300, 600)
                // with a value of 1.5 gives Left 200 - 90 = 110 and Top 400 minus the popup
                // height, so the popup's bottom edge sits on the button's top edge.
                Point pos = btn.PointToScreen(new Point(0, 0));
                var dpi = DPIHelper.GetDpiFromVisual(this);
                BetWnd.Left = pos.X / dpi - 90;
                BetWnd.Top = pos.Y / dpi - BetWnd.Height;

                // Initialize is called after positioning and before Show, with side A's id, name
                // and odds.
                BetWnd.Initialize(gambleInfo.UnitAId, gambleInfo.UnitAName, gambleInfo.UnitAOdd);
                BetWnd.Show();

                LogUtils.Log("ExtraBoxs.GambleView", "BetA Button Finished");
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }

        }

        /// <summary>
        /// 下注选项B
        /// </summary>
        private void BetBButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                WelriTo.ReportEvent("Click/Audience/LiveRoom/Quiz/Bohnanza");
                LogUtils.Log("ExtraBoxs.GambleView", "BetB Button Clicked");

                // Mirrors the side A handler but checks and passes the B id, name and odds.
                LocalGambleInfo gambleInfo = this.DataContext as LocalGambleInfo;
                if (gambleInfo == null || gambleInfo.UnitBId <= 0)
                {
                    LogUtils.Error("ExtraBoxs.GambleView", "GameUnitBInfo Is Invaild");
                    return;
                }

                FXTextButton btn = sender as FXTextButton;
                if (btn == null)
                {
                    return;
                }

                // 若BetWnd已经弹出, 则先关闭
                if (BetWnd != null && BetWnd.IsVisible)
                {
                    BetWnd.Close();
                    BetWnd = null;
                }

                // 获取主窗体
                var ownerWindow = Window.GetWindow(this);
                if (BetWnd == null || !BetWnd.IsVisible)
                {
                    BetWnd = new BetWindow();
                    BetWnd.Owner = ownerWindow;
                }

                Point pos = btn.PointToScreen(new Point(0, 0));
                var dpi = DPIHelper.GetDpiFromVisual(this);
                BetWnd.Left = pos.X / dpi - 90;
                BetWnd.Top = pos.Y / dpi - BetWnd.Height;

                BetWnd.Initialize(gambleInfo.UnitBId, gambleInfo.UnitBName, gambleInfo.UnitBOdd);
                BetWnd.Show();

                LogUtils.Log("ExtraBoxs.GambleView", "BetB Button Finished");
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }

        }

        // 用户控件Loaded
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!IsInit)
                {
                    IsInit = true;
                    // 主窗口位置变化监听
                    var ownerWindow = Window.GetWindow(this);
                    if (ownerWindow != null)
                    {
                        // The window is kept in hookedWnd so Unloaded removes the handler from
                        // this same window, even if Window.GetWindow would no longer find it after
                        // the control is detached.
                        ownerWindow.LocationChanged += new System.EventHandler(MainWnd_LocationChanged);
                        hookedWnd = ownerWindow;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }

        }

        // 用户控件Unloaded
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsInit)
                {
                    IsInit = false;
                    // 主窗口位置变化监听
                    var ownerWindow = hookedWnd;
                    hookedWnd = null;
                    if (ownerWindow != null)
                    {
                        // A new delegate for the same instance method compares equal to the one
                        // added, so this removal detaches the handler attached in Loaded.
                        ownerWindow.LocationChanged -= new System.EventHandler(MainWnd_LocationChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }

        }

        // 主窗体位置变化事件
        private void MainWnd_LocationChanged(object sender, System.EventArgs e)
        {
            try
            {
                // 销毁下注浮窗
                if (BetWnd != null && BetWnd.IsVisible)
                {
                    // The popup's position is computed once when it opens, so it is closed rather
                    // than left at its old screen position when the host window moves.
                    BetWnd.Close();
                    BetWnd = null;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }
        }

        /// <summary>
        /// 点击展开下注
        /// </summary>
        private void OpenAGambleBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (itemLayout != null)
                {
                    // 弹出位置
                    Point pos = AOpenBtn.PointToScreen(new Point(AOpenBtn.ActualWidth / 2, 0));
                    // The anchor is the horizontal centre of the button's top edge in raw screen
                    // pixels, not divided by the DPI value as in the bet handlers; side A passes 1
                    // to ShowOpenGambleWnd.
                    itemLayout.ShowOpenGambleWnd(1, pos);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }

        }

        /// <summary>
        /// 点击展开下注
        /// </summary>

        private void OpenBGambleBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (itemLayout != null)
                {
                    // 弹出位置
                    Point pos = BOpenBtn.PointToScreen(new Point(BOpenBtn.ActualWidth / 2, 0));
                    // Same as the side A expand handler except the anchor is BOpenBtn and the
                    // first argument is 0.
                    itemLayout.ShowOpenGambleWnd(0, pos);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.GambleView", ex.Message);
            }

        }
    }
}
