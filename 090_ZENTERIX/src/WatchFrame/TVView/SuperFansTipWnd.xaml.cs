/*
 * Shows a draggable modal tip about a super-fan badge, bound to a BadgeModel built from the
 * constructor arguments. ShowWnd makes the main window its owner and blocks until the tip closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.WatchFrame.TVView
{
	public partial class SuperFansTipWnd : Window
	{
        public SuperFansTipWnd(long pid, int iBadgeLevel, string name, Boolean bYearSF)
        {
            InitializeComponent();
            // iSFFlag takes the year value of SuperFansLevel when bYearSF is true and the plain
            // super-fan value otherwise. FansTipWnd stores 0 in the same field.
            this.DataContext = new Model.BadgeModel() { iBadgeLevel = iBadgeLevel, lPid = pid, sBadgeName = name,
                iSFFlag = bYearSF ? (int)Tafelement.ZenterixComponent.SuperFansLevel.ESFL_YEAR_SF : (int)Tafelement.ZenterixComponent.SuperFansLevel.ESFL_SF
            };
        }
        public void ShowWnd()
        {
            try
            {
                Owner = System.Windows.Application.Current.MainWindow;
                ShowDialog();

            }
            catch (Exception)
            {
            }
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                // DragMove needs the left button held down.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnSFUpdateClick(object sender, RoutedEventArgs e)
        {
            // Posts COMM_REQ_UPDATE_SFAN_INFO with a null payload through LocalCommImpl. The
            // window stays open after the post.
            global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.COMM_REQ_UPDATE_SFAN_INFO, null);
        }
    }
}
