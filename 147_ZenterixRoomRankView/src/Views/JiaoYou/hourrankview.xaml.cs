/*
 * Hosts the hourly presenter rank list, bound to the shared HourRankVm, as one shared control that
 * can be moved between grids. Instance creates it once under a lock, and CreateView places it in a
 * given grid. Each row offers two actions: clicking the name posts a message-bus request for the
 * presenter's info tip, and a second button switches the client to that presenter's room.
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


#endregion

namespace Zenterix.RoomRankView.Views.JiaoYou
{
    /// <summary>
    ///     HourRankView.xaml 的交互逻辑
    /// </summary>
    public partial class HourRankView  
    {
		/// <summary>
		/// Double-checked locking: the outer test avoids the lock once the view exists, and the
		/// inner test stops two racing threads from each creating one.
		/// </summary>
		internal static HourRankView Instance()
        {
            if (_instance == null)
            {
                lock (lokObj)
                {
                    if (_instance == null)
                    {
                        _instance = new HourRankView();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Puts the shared view into gr. It is added directly when it has no parent, or removed
        /// from its current Grid first, because a WPF element can have only one logical parent. If
        /// it is already in gr, nothing is done.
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

        public HourRankView()
        {
            // The DataContext is assigned before InitializeComponent, so bindings from the XAML
            // resolve against the view model from the start.
            DataContext = HourRankVm.Instance();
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

                // The button's Tag holds the row's HourRankItemInfo, whose inner item carries the
                // presenter's pid.
                var item = btn.Tag as HourRankItemInfo;
                if (item == null)
                {
                    return;
                }

                // No tip for an empty row (pid 0), for the viewer, or for the presenter of the
                // current room.
                if (item.item.lPid == 0
                    || item.item.lPid == CenterInfo.Instance().UserId(false).lUid
                    || item.item.lPid == CenterInfo.Instance().lRoomPid)
                {
                    return;
                }

                var infotip = new CmdWatchView.ShowUserInfoTip
                {
                    lUserId = item.item.lPid,
                    sUserSpeak = "主播小时榜"
                };
                CommImpl.Impl.PostMessage(infotip);
            }
            catch (Exception )
            {
                
            }
        }


        /// <summary>
        /// Switches rooms except when the row is empty, when the viewer is the current room's
        /// presenter and is live, or when the row is the current room. Example: a viewer in room
        /// 100 who clicks pid 200 switches, while clicking pid 100 does nothing.
        /// </summary>
        private void BtnGoToPresenter_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var btn = sender as ButtonText;
                if (btn == null)
                {
                    return;
                }

                var item = btn.Tag as HourRankItemInfo;
                if (item == null)
                {
                    return;
                }

                if (item.item.lPid == 0
                    || (CenterInfo.Instance().lRoomPid == CenterInfo.Instance().UserId(false).lUid
                    && CenterInfo.Instance().bAnchorStartLive)
                    || (item.item.lPid == CenterInfo.Instance().lRoomPid))
                {
                    return;
                }
                // Only the target pid is passed; the other arguments are zero and empty.
                CenterInfo.Instance().SwitchRoom(item.item.lPid, 0
                                                 , 0, "");
            }
            catch
            {
            }
        }

	/// <summary>
	/// 单例
	/// </summary>
	private static HourRankView _instance = null;
	private static object lokObj = new object();

    }
}
