/*
 * Weekly contribution panel, kept as one instance created under double-checked locking and bound
 * to WeekVM. CreateView reparents that instance into the Grid the caller gives. A nickname click
 * posts ShowUserInfoTip so the clicked user's card opens, except for uid 0, the viewer's own uid
 * or lRoomPid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.RoomRankView.ViewModel;
using Wup;
using ZENTERIX;
using System.Collections.Generic;
using MsgBus;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdJiaoYouOrder;
using Zenterix.MessageBus;
using Zenterix.RoomRankView.Ui;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.RoomRankView.Views
{
    public partial class WeekView : UserControl
    {
        private static WeekView _instance = null;
        private static readonly object lokObj = new object();

        /// <summary>
        /// The outer null check avoids locking after creation. The inner one, under lokObj, keeps
        /// two threads that both saw null from building two views.
        /// </summary>
        internal static WeekView Instance()
        {
            if (_instance == null)
            {
                lock (lokObj)
                {
                    if (_instance == null)
                    {
                        _instance = new WeekView();
                    }
                }
            }

            return _instance;
        }

        internal static void CreateView(Grid gr)
        {
            try
            {
                if (Instance().Parent == null)
                {
                    gr.Children.Add(Instance());
                }
                else if (Instance().Parent != gr)
                {
                    (Instance().Parent as Grid).Children.Remove(Instance());
                    // Removal from the old Grid comes first, since a WPF element can have only one
                    // logical parent. If that parent is not a Grid, the cast is null, the call
                    // throws and the empty catch leaves the view where it was.
                    gr.Children.Add(Instance());
                }
            }
            catch
            {
            }
        }

        public WeekView()
        {
            InitializeComponent();
            this.DataContext = WeekVM.Instance();
        }

        private void NickText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var temp = sender as ButtonText;
                if (null == temp)
                    return;

                // The row's ModelWeekItem comes from the button Tag; any other sender or tag ends
                // the handler without a message.
                var item = temp.Tag as ModelWeekItem;
                if (null == item)
                    return;

                var iLog = CenterInfo.Instance();
                if (item.lUid == 0 || item.lUid == iLog.UserId(false).lUid || item.lUid == iLog.lRoomPid)
                    return;

                ShowUserInfoTip tips = new ShowUserInfoTip { lUserId = item.lUid, sUserSpeak = "周贡榜" };
                CommImpl.Impl.PostMessage(tips);
            }
            catch (Exception)
            {
            }
        }
    }
}
