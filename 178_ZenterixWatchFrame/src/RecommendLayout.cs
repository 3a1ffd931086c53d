/*
 * User control for the recommendation page with three handlers that post messages to the message
 * bus. A video click turns the tile's GameLiveInfo into a PlayVideo message. The home link and the
 * live button both check the view model from WatchViewModel.Instance(): when bFullBtnVisible is
 * false they first run its FullScreenCmd with argument 1, then post their navigation messages.
 * Every handler swallows its exceptions.
 */
namespace Zenterix.WatchFrame
{
    using ZENTERIX;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Input;
    using Zenterix.WatchFrame.ViewModel;
    using Zenterix.MessageBus.CmdReport;
	using Zenterix.MessageBus.CmdPresenter;

	/// <summary>
	/// 推荐页UI
	/// </summary>
	public partial class RecommendLayout : UserControl
	{
		public RecommendLayout()
		{
			InitializeComponent();
			this.UseLayoutRounding = true;
        }

		private void RecommendVideoCtrl_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Maps the tile the same way as the other video lists: lChannelId to lTid,
				// lSubchannel to lSid, and lUid to lPid.
				GameLiveInfo pInfo = (sender as Control).Tag as GameLiveInfo;
				if (pInfo != null)
				{
					Zenterix.MessageBus.CmdVideo.PlayVideo playInfo = new MessageBus.CmdVideo.PlayVideo();
					playInfo.lTid = pInfo.lChannelId;
					playInfo.lSid = pInfo.lSubchannel;
                    playInfo.lPid = pInfo.lUid;

                    MessageBus.CommImpl.Impl.PostMessage(playInfo);
				}
			}
			catch
			{

			}
		}

        private void ToHomeTB_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // This runs before the GoView post, so the full-screen command has already
                // executed on the view model when navigation is requested.
                if (!WatchViewModel.Instance().bFullBtnVisible)
                {
                    WatchViewModel.Instance().FullScreenCmd.Execute(1);
                }
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdPage.GoView());
            }
            catch
            {

            }
        }

        private void LiveBtn_Clicked(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                if (!WatchViewModel.Instance().bFullBtnVisible)
                {
                    WatchViewModel.Instance().FullScreenCmd.Execute(1);
                }

                // The code posts GoAnchor with From set to 0, then a SendPlaneTicketToAnchorSide
                // request, then the start-live report event, in that order; an exception in any
                // post stops the later ones.
                Zenterix.MessageBus.CmdPage.GoAnchor mGA = new Zenterix.MessageBus.CmdPage.GoAnchor();
                mGA.From = 0;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(mGA);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new SendPlaneTicketToAnchorSide());
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ReportEvent { sEventKey = "click/Audience/liveroom/startlive" });
            }
            catch
            {

            }
        }
	}
}
