/*
 * Puts the two bet buttons and two open-result buttons of one gamble item on screen and turns
 * their clicks into pop-up windows. A bet click reads the bound LocalGambleInfo, closes any bet
 * popup still showing, builds a new BetWindow owned by the host window, places it just above the
 * clicked button and fills it with side A or side B data. Loaded hooks the host window's
 * LocationChanged once and Unloaded unhooks it from the window kept in hookedWnd, so moving the
 * host closes the popup. The open-result clicks forward to the GambleItemLayout passed to Init,
 * which must be called first or they do nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Log;
using BelvaTra.UILibrary.Util;
using Zenterix.RoomExtra.GambleView.ViewModel;
using BelvaTra.Report;

namespace Zenterix.RoomExtra.GambleView
{
    /// <summary>
    /// BetBtnLayout.xaml 的交互逻辑
    /// </summary>
    public partial class BetBtnLayout : UserControl
    {
        /// <summary>
        /// 种豆窗口指针
        /// </summary>
        private BetWindow BetWnd = null;

        /// <summary>
        /// 是否已注册主窗口移动事件
        /// </summary>
        private bool IsInit = false;

        /// <summary>
        /// 已注册移动事件的主窗口
        /// </summary>
        private Window hookedWnd = null;

        /// <summary>
        /// Set by Init; while it is null, OpenAGambleBtn_Click and OpenBGambleBtn_Click return
        /// without doing anything.
        /// </summary>
        private GambleItemLayout itemLayout = null;

        public BetBtnLayout()
        {
            InitializeComponent();
        }

        public void Init(GambleItemLayout layout)
        {
            try
            {
                itemLayout = layout;
            }
            catch (Exception)
            { }
        }

        #region 响应事件

        private void BetAButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ReportProxy.WelritoEvent("Click/Live Room/quiz/Bohnanza", "");

                Logging.Impl.Info("BetA Button Clicked");

                // Side A is usable only when the control's DataContext is a LocalGambleInfo with
                // UnitAId above zero; any other data context, or an id of 0 or less, logs an error
                // and opens nothing.
                Model.LocalGambleInfo GambleAInfo = this.DataContext as Model.LocalGambleInfo;
                if (GambleAInfo == null || GambleAInfo.UnitAId <= 0)
                {
                    Logging.Impl.Error("GambleAInfo Is Invaild");
                    return;
                }
                Ui.TextButton CurrentBetBtn = sender as Ui.TextButton;
                if (CurrentBetBtn == null)
                {
                    return;
                }
                //如果当前种豆弹窗正在显示，则关闭弹窗
                if (BetWnd != null && BetWnd.IsVisible)
                {
                    // At most one bet popup per control: a popup still on screen is closed before
                    // the new one is built.
                    BetWnd.Close();
                    BetWnd = null;
                }
                //创建新的对话框
                Window Owner = Window.GetWindow(this);
                // After the block above, BetWnd is either null or not visible, so this branch runs
                // on each click that gets this far; a window already closed, for example through
                // its own close button, cannot be shown again, so a fresh BetWindow is needed.
                if (BetWnd == null || BetWnd.IsVisible == false)
                {
                    BetWnd = new BetWindow();
                    BetWnd.Owner = Owner;
                }
                //获取定位并打开窗口
                Point position = CurrentBetBtn.PointToScreen(new Point(0, 0));
                var dpi = BelvaTra.UILibrary.Util.DpiScale.GetDpiScale();
                // Places the popup above the button's left edge: the screen point is divided by
                // the scale from GetDpiScale and moved 90 units left, and Top is lifted by the
                // popup's Height. With scale 1.5, a button at (600, 900) and Height 300, Left =
                // 600/1.5 - 90 = 310 and Top = 900/1.5 - 300 = 300.
                BetWnd.Left = position.X / dpi - 90;
                BetWnd.Top = position.Y / dpi - BetWnd.Height;
                // Initialize must come before Show, since BetWindow's Loaded handler reads the
                // unit id, name and odds it stores.
                BetWnd.Initialize(GambleAInfo.UnitAId, GambleAInfo.UnitAName, GambleAInfo.UnitAOdd);
                BetWnd.Show();

                Logging.Impl.Info("BetA Button Finished");
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as BetAButton_Click, but it checks UnitBId and hands the popup the side B id,
        /// name and odds.
        /// </summary>
        private void BetBButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ReportProxy.WelritoEvent("Click/Live Room/quiz/Bohnanza", "");

                Logging.Impl.Info("BetB Button Clicked");

                Model.LocalGambleInfo GambleBInfo = this.DataContext as Model.LocalGambleInfo;
                if (GambleBInfo == null || GambleBInfo.UnitBId <= 0)
                {
                    Logging.Impl.Error("GameUnitBInfo Is Invaild");
                    return;
                }
                Ui.TextButton CurrentBetBtn = sender as Ui.TextButton;
                if (CurrentBetBtn == null)
                {//找不到sender，则直接返回
                    return;
                }
                //如果当前种豆窗口正在显示，则关闭窗口
                if (BetWnd != null && BetWnd.IsVisible)
                {
                    BetWnd.Close();
                    BetWnd = null;
                }
                //创建新的对话框
                Window Owner = Window.GetWindow(this);
                if (BetWnd == null || BetWnd.IsVisible == false)
                {
                    BetWnd = new BetWindow();
                    BetWnd.Owner = Owner;
                }
                //获取定位并打开窗口
                Point position = CurrentBetBtn.PointToScreen(new Point(0, 0));
                var dpi = BelvaTra.UILibrary.Util.DpiScale.GetDpiScale();
                BetWnd.Left = position.X / dpi - 90;
                BetWnd.Top = position.Y / dpi - BetWnd.Height;
                BetWnd.Initialize(GambleBInfo.UnitBId, GambleBInfo.UnitBName, GambleBInfo.UnitBOdd);
                BetWnd.Show();

                Logging.Impl.Info("BetB Button Finished");
            }
            catch (Exception ex)
            {
                Logging.Impl.Error(ex.Message);
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loaded can fire more than once for the same control, so IsInit keeps the
                // LocationChanged handler from being added twice.
                if (IsInit == false)
                {
                    IsInit = true;
                    //注册主窗口移动事件
                    Window MainWnd = Window.GetWindow(this);
                    if (MainWnd != null)
                    {
                        MainWnd.LocationChanged += MainWnd_LocationChanged;
                        // The window is kept so that Unloaded can remove the handler from the same
                        // instance it was added to.
                        hookedWnd = MainWnd;
                    }
                }
            }
            catch (Exception)
            { }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsInit == true)
                {
                    IsInit = false;
                    //反注册主窗口移动事件
                    // The control has already left its window here, so GetWindow would return null.
                    Window MainWnd = hookedWnd;
                    hookedWnd = null;
                    if (MainWnd != null)
                    {
                        MainWnd.LocationChanged -= MainWnd_LocationChanged;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Closing on any host move keeps the popup from staying behind at its old screen position,
        /// since its Left and Top were computed only once from the button.
        /// </summary>
        private void MainWnd_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // 当母窗口移动时，则关闭当前正在显示的子窗口
                if (BetWnd != null && BetWnd.IsVisible)
                {
                    BetWnd.Close();
                    BetWnd = null;
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Side A passes 1 and side B passes 0 to ShowOpenGambleWnd, each with the screen point at
        /// the top centre of its own open button.
        /// </summary>
        private void OpenAGambleBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (itemLayout != null)
                {
                    Point FirstPoint = AOpenBtn.PointToScreen(new Point(AOpenBtn.ActualWidth / 2, 0));
                    itemLayout.ShowOpenGambleWnd(1, FirstPoint);
                }
            }
            catch (Exception)
            { }
        }

        private void OpenBGambleBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (itemLayout != null)
                {
                    Point SecondPoint = BOpenBtn.PointToScreen(new Point(BOpenBtn.ActualWidth / 2, 0));
                    itemLayout.ShowOpenGambleWnd(0, SecondPoint);
                }
            }
            catch (Exception)
            { }
        }

        #endregion
    }
}
