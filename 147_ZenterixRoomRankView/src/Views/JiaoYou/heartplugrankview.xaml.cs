/*
 * Hosts a rank list, bound to the shared HeartPlugRankVm, as one shared control that can be moved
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
    ///     HeartPlugRankView.xaml 的交互逻辑
    /// </summary>
    public partial class HeartPlugRankView
    {
		/// <summary>
		/// Double-checked locking: the outer check avoids the lock after creation, and the inner
		/// check keeps two threads that both saw null from each building a view.
		/// </summary>
		internal static HeartPlugRankView Instance()
        {
            if (_instance == null)
            {
                lock (lokObj)
                {
                    if (_instance == null)
                    {
                        _instance = new HeartPlugRankView();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Moves the shared view into gr. With no parent it is just added. In another Grid it is
        /// removed there first, since a WPF element may have only one logical parent. Already in
        /// gr, nothing happens.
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

        public HeartPlugRankView()
        {
            // Setting the DataContext before InitializeComponent lets the XAML bindings resolve
            // against the view model as soon as they are created.
            DataContext = HeartPlugRankVm.Instance();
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

                // The clicked button's Tag carries the row's WeekRankItem; other senders or tags
                // end the handler.
                var item = btn.Tag as WeekRankItem;
                if (item == null)
                {
                    return;
                }
                // Skips empty rows (uid 0), the viewing user and the room's presenter.
                if (item.lUid == 0
                    || item.lUid == CenterInfo.Instance().UserId(false).lUid
                    || item.lUid == CenterInfo.Instance().lRoomPid)
                {
                    return;
                }

                // The tip carries the row's user id and this list's own fixed source label.
                var infotip = new CmdWatchView.ShowUserInfoTip
                {
                    lUserId = item.lUid,
                    sUserSpeak = "心塞榜"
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
	private static HeartPlugRankView _instance = null;
	private static object lokObj = new object();
    }
}
