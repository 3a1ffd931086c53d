/*
 * Dialog that reports a badge unlock. It binds to its own BadgeModel built from the constructor
 * arguments rather than to the shared view model. Callers construct it and then call ShowWnd,
 * which shows it modally over the main window. Its upgrade button builds a ShowRecharge request
 * from the room fields of the TVViewModel singleton and passes it to ToRecharge.
 */
using Zenterix.ExtraBoxs.Module.TVView.Model;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra;
using VelreNex.WelriVo;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ExtraBoxs.Module.TVView
{
    /// <summary>
    /// 超能粉丝解锁成功提示
    /// </summary>
    public partial class SuperFansTipWnd : Window
    {

        public SuperFansTipWnd(long pid , int iBadgeLevel,string name , bool bYearSF)
        {
            InitializeComponent();
            DataContext = new BadgeModel()
            {
                iBadgeLevel = iBadgeLevel,
                lPid = pid,
                sBadgeName = name,
                iSFFlag = bYearSF ? 2 : 1
            };
        }

        public void ShowWnd()
        {
            try
            {
                // Owner keeps the dialog above the main window. ShowDialog blocks until it closes,
                // and if either step throws, the exception is ignored.
                Owner = Application.Current.MainWindow;
                ShowDialog();
            }
            catch (Exception e)
            {

            }
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exception)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception exception)
            {

            }
        }

        private void OnSFUpdateClick(object sender, RoutedEventArgs e)
        {
            // Mode 5 and the room pid and game id are read from the singleton at click time, so
            // they match the room that is current when the button is pressed.
            ShowRecharge rechargeData = new ShowRecharge()
            {
                iMode = 5,
                lPid = TVViewModel.Instance().lRoomPid,
                iGameId = TVViewModel.Instance().iRoomGameId
            };
            TVViewModel.Instance().ToRecharge(rechargeData);
        }
    }
}
