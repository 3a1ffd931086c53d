/*
 * Tip window about a badge level, bound to a BadgeModel built from the constructor arguments
 * rather than to the shared view model. ShowWnd opens it modally over the application's main
 * window, where the user can drag it or close it. The upgrade button asks DispatcherProxy to show
 * the recharge view for buying a badge, and this window stays open.
 */
using BelvaTra.UILibrary.UI;
using Zenterix.RoomExtra.TVView.ViewModel;
using System;
using System.Security.Principal;
using System.Windows;
using System.Windows.Input;
using Zenterix.RoomExtra.TVView.Model;
using Zenterix.MsgBus.UPWork;
using Zenterix.MsgBus;

namespace Zenterix.RoomExtra.TVView
{
    /// <summary>
    /// Superfans提示窗口
    /// </summary>
    public partial class SuperFansTipWnd : Window
    {
        #region 构造函数
        public SuperFansTipWnd(long pid, int iBadgeLevel, string name, bool bYearSF)
        {
            InitializeComponent();

            BadgeModel item = new BadgeModel();
            item.iBadgeLevel = iBadgeLevel;
            item.lPid = pid;
            item.sBadgeName = name;
            // The flag is 2 for a yearly badge and 1 otherwise, so a caller passing bYearSF as
            // true gets iSFFlag 2.
            item.iSFFlag = bYearSF ? 2 : 1;

            this.DataContext = item;
        }
        #endregion 构造函数
        /// <summary>
        /// 显示窗口
        /// </summary>
        public void ShowWnd()
        {
            try
            {
                this.Owner = Application.Current.MainWindow;
                // ShowDialog blocks the caller until the window closes. Setting Owner first keeps
                // the window above the main window.
                this.ShowDialog();
            }
            catch (Exception)
            {}
        }

        #region 事件处理
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// 按住鼠标左键拖拽，拖动窗口
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                    this.DragMove();
            }
            catch (Exception)
            {}
        }
        #endregion 事件处理


        private void OnSFUpdateClick(object sender, RoutedEventArgs e)
        {

            DispatcherProxy.ShowToRecharge(ShowRecharge.ShowType.RECHARGE_ONLY_INDIAN, ShowRecharge.RechargeType.RECHARGE_TYPE_BUY_BADGE);
        }
    }
}
