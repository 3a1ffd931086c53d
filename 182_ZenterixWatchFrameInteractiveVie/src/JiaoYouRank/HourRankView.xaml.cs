/*
 * Code-behind for a user control that lists an hourly presenter ranking. It reads the
 * InteractiveViewViewModel from DataContext to switch the list's scroll bar on hover and to move
 * to a ranked presenter's live room. Clicking a nickname posts a user-info tip on the message bus.
 * Every handler swallows exceptions, so a failure leaves the UI unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.WatchFrame.InteractiveView.RoomManager;
using Zenterix.WatchFrame.InteractiveView.Ui;
using Zenterix.WatchFrame.InteractiveView.ViewModel;

namespace Zenterix.WatchFrame.InteractiveView.JiaoYouRank
{
	/// <summary>
	/// HourRankView.xaml 的交互逻辑
	/// </summary>
	public partial class HourRankView : UserControl
	{
		public HourRankView()
		{
			InitializeComponent();
		}


		/// <summary>
		/// Shows the scroll bar only while the pointer is over the grid.
		/// </summary>
		private void Grid_MouseEnter(object sender, MouseEventArgs e)
		{
			try
			{
				InteractiveViewViewModel vm = this.DataContext as InteractiveViewViewModel;
				if (vm != null)
				{
					vm.HourRankBarVisible = ScrollBarVisibility.Auto;
				}
			}catch{}
		}


		private void Grid_MouseLeave(object sender, MouseEventArgs e)
		{
			try
			{
				// The bar is hidden on leave only when the list has items; with an empty list it
				// keeps its last setting.
				if (itemsCtrl.Items.Count > 0)
				{
					InteractiveViewViewModel vm = this.DataContext as InteractiveViewViewModel;
					if (vm != null)
					{
						vm.HourRankBarVisible = ScrollBarVisibility.Hidden;
					}
				}
			}catch{}
		}


		private void NickText_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				ButtonText text = sender as ButtonText;
				if (text == null) return;

				// Each button's Tag carries the HourRankItemInfo of its row.
				HourRankItemInfo vm = text.Tag as HourRankItemInfo;
				if (vm == null) return;

                // No tip is shown for a zero id, for the logged-in user, or for the current room's
                // presenter.
                if ((vm.item.lPid == 0)
                    || (vm.item.lPid == RoomMgrViewModel.Instance().loginProxy.LoginArgs.lUid)
                    || (vm.item.lPid == RoomMgrViewModel.Instance().PresenterUid)
                    ) return;

				Zenterix.MessageBus.CmdWatchView.ShowUserInfoTip m  = new Zenterix.MessageBus.CmdWatchView.ShowUserInfoTip();
				m.lUserId  = vm.item.lPid;
				// Label sent with the tip, meaning the presenter hourly ranking.
				m.sUserSpeak = "主播小时榜";
				Zenterix.MessageBus.CommImpl.Impl.PostMessage(m);
			}catch (Exception)
			{}
		}


		private void BtnGoToPresenter_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				ButtonText text = sender as ButtonText;
				if (text == null) return;

				HourRankItemInfo vm = text.Tag as HourRankItemInfo;
				if (vm == null) return;

				// Navigation is also blocked when the logged-in user is the presenter of the
				// current room.
				if ((vm.item.lPid == 0)
                    || (RoomMgrViewModel.Instance().PresenterUid == RoomMgrViewModel.Instance().loginProxy.LoginArgs.lUid)
					|| (vm.item.lPid == RoomMgrViewModel.Instance().loginProxy.LoginArgs.lUid)
                    || (vm.item.lPid == RoomMgrViewModel.Instance().PresenterUid)
					) return;

				InteractiveViewViewModel ivvm = this.DataContext as InteractiveViewViewModel;
				if (ivvm == null) return;

				ivvm.GoToPresenterLiveRoom(vm.item.lPid);	
			}
			catch
			{}
		}
	}
}
