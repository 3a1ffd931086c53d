/*
 * Hosts a play button bound to the shared VideoVM instance; a click marks the player as playing
 * before asking VideoImpl to replay the video.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.PlayerModel.ViewModel;

using Zenterix.PlayerModel.VideoStream;

using Zenterix.MessageBus.CmdLog;


namespace Zenterix.PlayerModel
{
    /// <summary>
    /// PlayButton.xaml 的交互逻辑
    /// </summary>
    public partial class PlayButton : UserControl
    {
        public PlayButton()
        {
            this.InitializeComponent();
            this.DataContext = VideoVM.Instance();
        }
    
        private void OnClickPlay(object sender, RoutedEventArgs e)
        {
            VideoVM.Instance().bPlaying = true;
            VideoImpl.ReplayVideo();
        }              
    }
}
