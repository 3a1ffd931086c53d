/*
 * Code-behind for a user control bound to the shared DecoCenterVM singleton. Clicking the entry
 * button reports a click event with anchor, game, room and login status. It then either starts
 * login or opens the popup on ctrlPopupParent, scrolls to the top and asks the view model for a
 * fresh list. Item buttons pass their bound DecoInfoModel to NotifyServerToChangeDecoAsync, and
 * reaching the bottom of the scroll viewer requests more items. Every handler swallows any
 * exception.
 */
using Zenterix.ChatView.ViewModel;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.UI.Controls.Buttons;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Zenterix.ChatView.Model;
using BelvaTra.Report;

namespace Zenterix.ChatView.Module.ToolBar.DecoCenter
{
    /// <summary>
    /// DecoCenterScreenCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class DecoCenterScreenCtrl : UserControl
    {

        /// <summary>
        /// Anchor for the popup; when null, the popup keeps its current PlacementTarget.
        /// </summary>
        public Button ctrlPopupParent;


        public DecoCenterScreenCtrl()
        {
            InitializeComponent();
            this.DataContext = DecoCenterVM.Instance;
        }



        private void DecoCenter_Btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The report goes out before the login check, so clicks that lead to the login
                // prompt are recorded with status "0".
                string status = FXService.Instance.bLogined ? "1" : "0";
                List<Tuple<string, string>> list = new List<Tuple<string, string>>();
                list.Add(new Tuple<string, string>("anchor_uid", DecoCenterVM.Instance.lCurPid.ToString()));
                list.Add(new Tuple<string, string>("game_id", ChatViewVM.Instance.iRoomGameId.ToString()));
                list.Add(new Tuple<string, string>("room_id", ChatViewVM.Instance.iRoomId.ToString()));
                list.Add(new Tuple<string, string>("status", status));
                WelriTo.ReportEventWithPropParam("click/widget_icon", "", list, "直播间", "弹幕聊天/挂件中心");

                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    // The popup is not opened on this click.
                    return;
                }

                if (ctrlPopupParent != null && DecoCenter_Popup.PlacementTarget != ctrlPopupParent)
                {
                    DecoCenter_Popup.PlacementTarget = ctrlPopupParent;
                }

                if (!DecoCenter_Popup.IsOpen)
                {
                    DecoCenter_Popup.IsOpen = true;
                }

                sv.ScrollToTop();
                DecoCenterVM.Instance.GetNewDecoListByProtect();
            }
            catch
            {
            }
        }

        private void Wear_Btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A null sender, a non-FXTextButton sender or a DataContext that is not a
                // DecoInfoModel throws, and the catch ignores the click.
                DecoInfoModel info = (DecoInfoModel)((sender as FXTextButton).DataContext); 
                DecoCenterVM.Instance.NotifyServerToChangeDecoAsync(info, false);
            }
            catch
            {
            }
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                var scr = sender as ScrollViewer;
                if (scr != null)
                {
                    // Fires only at the very bottom of scrollable content: offset 300 of
                    // scrollable 300 triggers, while offset 0 of 0 (content that fits) does not.
                    if (scr.VerticalOffset != 0 && scr.ScrollableHeight != 0 && scr.VerticalOffset == scr.ScrollableHeight)
                    {
                        DecoCenterVM.Instance.InscreaseDecoItems();
                    }
                }
            }
            catch { }
        }

        private void Remove_Btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DecoInfoModel info = (DecoInfoModel)((sender as FXTextButton).DataContext); 
                // Passes true where Wear_Btn_Click passes false.
                DecoCenterVM.Instance.NotifyServerToChangeDecoAsync(info,true);
            }
            catch
            {
            }
        }
    }
}
