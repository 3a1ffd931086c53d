/*
 * Keeps the title bar's lobby and room toggle buttons in step with message-bus traffic, and turns
 * title-bar clicks into bus messages. Init subscribes one MsgBusImpl to three message types and
 * routes them to OnBuscRecvMsg. That handler matches each incoming JceStruct by its type name and
 * sets the matching button on the UI thread. The click handlers post SwitchMainLayout,
 * RefreshLobby or ExitRoom through the same bus, or open the create-room dialog. The layout codes
 * 0 and 1 posted by the lobby and room buttons are the same codes the handler maps back to those
 * buttons.
 */
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.User;
using PeldaVo.MainFrame.Module.TitleBar.Views;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Wup;
using Wup.Jce;

namespace PeldaVo.MainFrame.Module.TitleBar
{
    /// <summary>
    /// TitleBarLayout.xaml 的交互逻辑
    /// </summary>
    public partial class TitleBarLayout : UserControl
    {

        /// <summary>
        /// Single bus object owned by this control, used both for the subscription made in Init and
        /// for every message the click handlers post.
        /// </summary>
        MsgBusImpl msgBusImpl_ = new MsgBusImpl();
        public TitleBarLayout()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            try
            {
                List<string> vRegiser = new List<string>
                {
                    typeof(EnterRoomNotice).ToString(),
                    typeof(ExitRoomNotice).ToString(),
                    typeof(SwitchMainLayout).ToString(),
                };
                // The type-name list and the callback are filled in before RegiserMsg runs. The
                // handler compares against these same ToString names.
                msgBusImpl_.vRegisters = vRegiser;
                msgBusImpl_.InvokeBusRecv = new Action<JceStruct, IMsgBus>(OnBuscRecvMsg);
                msgBusImpl_.RegiserMsg();



            }
            catch(Exception ex)
            {

            }
        }


        #region busc msg

        private void OnBuscRecvMsg(JceStruct jce, IMsgBus bus)
        {
            try
            {
                // Messages are matched by full type-name string, so only the three registered
                // types are acted on and any other type falls through untouched.
                if(jce.GetType().ToString() == typeof(EnterRoomNotice).ToString())
                {
                    var res = WupHelper.JceToResp<EnterRoomNotice>(jce);
                    // The button change is queued through InvokeOnUIAsync instead of being made
                    // directly in the handler, so the WPF control is only touched on the UI
                    // thread.
                    BelvaTra.UI.Helper.InvokeOnUIAsync(delegate ()
                    {
                        RoomBtn.IsChecked = true;
                    });
                }
                else if(jce.GetType().ToString() == typeof(ExitRoomNotice).ToString())
                {
                    var res = WupHelper.JceToResp<ExitRoomNotice>(jce);
                    BelvaTra.UI.Helper.InvokeOnUIAsync(delegate ()
                    {
                        LobbyBtn.IsChecked = true;
                    });
                }
                else if(jce.GetType().ToString()== typeof(SwitchMainLayout).ToString())
                {
                    var res = WupHelper.JceToResp<SwitchMainLayout>(jce);
                    BelvaTra.UI.Helper.InvokeOnUIAsync(delegate ()
                    {
                        // Code 0 checks the lobby button and 1 checks the room button, matching
                        // the values OnClickLobbyBtn and OnClickRoomBtn post. Any other value
                        // leaves both buttons as they are.
                        switch (res.iLayoutType)
                        {
                            case 0:
                                LobbyBtn.IsChecked = true;
                                break;
                            case 1:
                                RoomBtn.IsChecked = true;
                                break;
                        }

                    });
                }
            }
            catch
            {
            }
        }

        #endregion

        private void Grid_MouseButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void OnClickCreateRoom(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog is owned by the main window and ShowDialog blocks, so the click
                // report is sent only after the dialog closes. If opening it throws, no report is
                // sent.
                var wnd = new CreateRoomWnd();
                wnd.Owner = Application.Current.MainWindow;
                wnd.ShowDialog();
                WelriTo.ReportEvent("usr/click/creat-gameroom/people", "");
            }
            catch
            {

            }
        }

        private void OnClickRefresh(object sender, RoutedEventArgs e)
        {
            try
            {

                var jce = new RefreshLobby();
                msgBusImpl_.PostMsg(jce);
            }
            catch
            { }
        }

        private void OnClickGoback(object sender, RoutedEventArgs e)
        {
            // The user id and current room id are logged before ExitRoom is posted, so the log
            // records the room being left.
            LogUtils.Log("MainFrame", $"Goback exit room, uid={UserService.Instance.UserId().lUid} roomid={PeldaVo.Base.Room.RoomService.Instance.sRoomId}", (int)(BelvaTra.Log.LogUtils.LogLevel.INFO));

            var jce = new ExitRoom();
            msgBusImpl_.PostMsg(jce);

            BelvaTra.Report.WelriTo.ReportEvent("usr/click/return-button/people", "");
        }

        private void OnClickLobbyBtn(object sender, RoutedEventArgs e)
        {
            try
            {
                // Code 0 is the lobby layout, as the receive handler above maps it.
                var req = new SwitchMainLayout { iLayoutType = 0 };
                msgBusImpl_.PostMsg(req);
            }
            catch
            {

            }
        }
        private void OnClickRoomBtn(object sender, RoutedEventArgs e)
        {
            // Code 1 is the room layout, as the receive handler above maps it.
            var req = new SwitchMainLayout { iLayoutType = 1 };
            msgBusImpl_.PostMsg(req);
        }
    }
}
