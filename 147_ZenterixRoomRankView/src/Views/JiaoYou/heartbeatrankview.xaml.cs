/*
 * Hosts a rank list, bound to the shared HeartBeatRankVm, as one shared control that can be moved
 * between grids. Instance creates it once under a lock. The constructor binds it to the view
 * model, and CreateView places it in the grid it is given. Clicking a nickname posts a message-bus
 * request to show that user's info tip.
 */
#region Using Directives

using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using ZENTERIX;
using MsgBus;
using Zenterix.MessageBus;
using Zenterix.RoomRankView.Ui;
using Zenterix.RoomRankView.ViewModel;
using Zenterix.RoomRankView.ViewModel.JiaoYou;
using CmdWatchView = Zenterix.MessageBus.CmdWatchView;

#endregion

namespace Zenterix.RoomRankView.Views.JiaoYou
{
    /// <summary>
    ///     HeartBeatRankView.xaml 的交互逻辑
    /// </summary>
    public partial class HeartBeatRankView
    {
		/// <summary>
		/// Double-checked locking: the outer check skips the lock once the view exists, and the
		/// inner check stops two threads that both saw null from each creating one.
		/// </summary>
		internal static HeartBeatRankView Instance()
        {
            if (_instance == null)
            {
                lock (lokObj)
                {
                    if (_instance == null)
                    {
                        _instance = new HeartBeatRankView();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Adds the shared view to gr when it has no parent. If it sits in another Grid, it is
        /// first removed from there, because a WPF element can have only one logical parent. If it
        /// is already in gr, nothing changes.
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

        public HeartBeatRankView()
        {
            // The DataContext is set before InitializeComponent, so the bindings built from the
            // XAML resolve against the view model from the start.
            DataContext = HeartBeatRankVm.Instance();
            InitializeComponent();
        }

        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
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

                // The clicked button's Tag carries the row's WeekRankItem; any other sender or tag
                // is ignored.
                var item = btn.Tag as WeekRankItem;
                if (item == null)
                {
                    return;
                }
                // No tip is shown for an empty row (uid 0), for the viewing user, or for the
                // room's presenter.
                if (item.lUid == 0
                    || item.lUid == CenterInfo.Instance().UserId(false).lUid
                    || item.lUid == CenterInfo.Instance().lRoomPid)
                {
                    return;
                }

                // The tip carries the row's user id and this list's fixed source label.
                var infotip = new CmdWatchView.ShowUserInfoTip
                {
                    lUserId = item.lUid,
                    sUserSpeak = "心动榜"
                };
                CommImpl.Impl.PostMessage(infotip);
            }
            catch (Exception )
            {
                
            }
        }

	/// <summary>
	/// 单例
	/// </summary>
	private static HeartBeatRankView _instance = null;
	private static object lokObj = new object();

    }
}
