/*
 * User control whose video tiles start playback: a tile click reads the GameLiveInfo stored in the
 * clicked control's Tag and posts a PlayVideo message built from its channel, subchannel and user
 * ids.
 */
namespace Zenterix.WatchFrame
{
    using System.Windows.Controls;
    using ZENTERIX;
    using System.Windows;

    /// <summary>
    /// 主播半掉线UI
    /// </summary>
    public partial class PresenterHalfFreeze : UserControl
    {
        public PresenterHalfFreeze()
		{
			InitializeComponent();
		}

        private void PresenterHalfFreezeVideoCtrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The as casts leave pInfo null when the Tag holds another type, so such clicks
                // post nothing; a sender that is not a Control throws and the exception is
                // swallowed below.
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
    }
}
