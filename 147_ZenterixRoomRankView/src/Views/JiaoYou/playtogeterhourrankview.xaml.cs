/*
 * Hosts the hourly rank list for play-together rooms, bound to the shared PlayTogetherHourRankVm,
 * as one shared control that can be moved between grids. Instance creates it once under a lock,
 * and CreateView places it in a given grid. Clicking a row's name posts a message-bus request for
 * the user's info tip. The second button switches to that user's room and then posts a click
 * report event.
 */
#region Using Directives

using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Zenterix.MessageBus;
using Zenterix.RoomRankView.Ui;
using Zenterix.RoomRankView.ViewModel;
using Zenterix.RoomRankView.ViewModel.JiaoYou;
using MsgBus;
using CmdWatchView = Zenterix.MessageBus.CmdWatchView;
using CmdReport = Zenterix.MessageBus.CmdReport;


#endregion

namespace Zenterix.RoomRankView.Views.JiaoYou
{
    /// <summary>
    ///     PlayTogetherHourRankView.xaml 的交互逻辑
    /// </summary>
    public partial class PlayTogetherHourRankView
    {
		/// <summary>
		/// Double-checked locking: the outer check skips the lock once created, and the inner check
		/// keeps two racing threads from each making a view.
		/// </summary>
		internal static PlayTogetherHourRankView Instance()
        {
            if (_instance == null)
            {
                lock (lokObj)
                {
                    if (_instance == null)
                    {
                        _instance = new PlayTogetherHourRankView();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Places the shared view in gr. It is added directly when it has no parent, or taken out
        /// of its current Grid first, since a WPF element has only one logical parent. If it is
        /// already in gr, nothing changes.
        /// </summary>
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
                    gr.Children.Add(Instance());
                }
            }
            catch
            {
            }
        }

        public PlayTogetherHourRankView()
        {
            // The DataContext is set before InitializeComponent so the XAML bindings resolve
            // against the view model from the start.
            DataContext = PlayTogetherHourRankVm.Instance();
            InitializeComponent();
        }

        private void NickText_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as ButtonText;
                if (btn == null)
                {
                    return;
                }

                // The row's id comes from item.tItemBase.lUid, not from a top-level pid as in the
                // hourly presenter list.
                var item = btn.Tag as PlayTogetherHourRankItemInfo;
                if (item == null)
                {
                    return;
                }

                // This handler does not filter the uid, so a tip is posted for any tagged row,
                // whatever its uid.
                var infotip = new CmdWatchView.ShowUserInfoTip
                {
                    lUserId = item.item.tItemBase.lUid,
                    sUserSpeak = "陪玩厅小时榜"
                };
                CommImpl.Impl.PostMessage(infotip);
            }
            catch (Exception )
            {
                
            }
        }

        private void BtnGoToPresenter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as ButtonText;
                if (btn == null)
                {
                    return;
                }

                var item = btn.Tag as PlayTogetherHourRankItemInfo;
                if (item == null)
                {
                    return;
                }

                // Same guard as the hourly presenter list: no switch for an empty row, for a live
                // presenter viewing their own room, or for the current room.
                if (item.item.tItemBase.lUid == 0 ||
                    (CenterInfo.Instance().lRoomPid == CenterInfo.Instance().UserId(false).lUid
                    && CenterInfo.Instance().bAnchorStartLive)
                    || (item.item.tItemBase.lUid == CenterInfo.Instance().lRoomPid))
                {
                    return;
                }
                CenterInfo.Instance().SwitchRoom(item.item.tItemBase.lUid, 0
                                                 , 0, "");
                // The report is posted only after SwitchRoom returns; an early return or an
                // exception skips it.
                CommImpl.Impl.PostMessage(new CmdReport.ReportEvent(){ sEventKey="usr/click/hourrank-anchor/jiaoyouroom"});

            }
            catch
            {
            }
        }

	/// <summary>
	/// 单例
	/// </summary>
	private static PlayTogetherHourRankView _instance = null;
	private static object lokObj = new object();
}
}
