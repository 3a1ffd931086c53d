/*
 * Full-screen popup listing followed streams: it binds to the FullScreenListVM singleton,
 * refreshes the list each time it opens, and drops the binding when it closes. Clicking an entry
 * posts an EnterWatch message for that entry's presenter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Zenterix.WatchPageEx.Left.AInfo.Subscribe
{
	/// <summary>
	/// FullScreenSubsPopup.xaml 的交互逻辑
	/// </summary>
	public partial class FullScreenSubsPopup : Popup
	{
		public FullScreenSubsPopup()
		{
			InitializeComponent();

			this.DataContext = ViewModel.FullScreenListVM.Instance;
		}

		private void Popup_Opened(object sender, EventArgs e)
		{
			try
			{
				if (this.IsOpen)
				{
					// Restored here because Popup_Closed clears it, so bindings only track the
					// list while the popup is open.
					this.DataContext = ViewModel.FullScreenListVM.Instance;
					ViewModel.FullScreenListVM.Instance.CheckUpdateSubscribeList();
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogError($"Popup_Opened error: {ex.Message}");
			}
		}

		private void Popup_Closed(object sender, EventArgs e)
		{
			try
			{
				this.DataContext = null;
			}
			catch (Exception ex)
			{
				LogHelper.LogError($"Popup_Closed error: {ex.Message}");
			}
		}

		private void SubscribeVideoCtrl_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (sender == null)
				{
					return;
				}

				UI.SubscribeVideoCtrl ctrl = sender as UI.SubscribeVideoCtrl;
				// Any click whose sender is not a SubscribeVideoCtrl carrying a SubscribeItem in
				// its Tag is ignored silently.
				if (null == ctrl || null == ctrl.Tag)
				{
					return;
				}

				Model.SubscribeItem item = ctrl.Tag as Model.SubscribeItem;
				if (null == item)
				{
					return;
				}

				VelreNex.SolvoVo.EnterWatch msg = new VelreNex.SolvoVo.EnterWatch();
				msg.bEnter = true;
				// Only the presenter id is sent; unlike the back buttons, sNick is left unset.
				msg.lPid = item.lPresenterId;
				msg.BusinessName = "全屏下关注列表";
				msg.sContext = BelvaTra.Report.EntryRoomQuality.RoomViewVideoQuality(
					BelvaTra.Report.EntryRoomQuality.EntryRoomToViewVideoStep.MatchVodPageModule,
					msg.lPid, "", "subscribe  to live room");
				BelvaTra.MsgBus.MsgService.PostMsg(msg);			
			}
			catch (Exception ex)
			{
				LogHelper.LogError($"SubscribeVideoCtrl_Click error: {ex.Message}");
			}
		}
	}
}
