using System.Windows;
using System.Windows.Media;
using Zenterix.VideoPage.Module.VodPlayer.ViewModel;

namespace Zenterix.VideoPage
{
    /// <summary>
    /// The transparent window kept over the video window: the user moves and sizes it, and
    /// VideoWindow follows its place and size. Its controls are not in the code, so it is bare.
    /// </summary>
    public class VideoToolBar : Window
    {
        private VideoWindow m_videoWindow;

        public VideoToolBar()
        {
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Background = Brushes.Transparent;
            VodPlayerVM.Instance.m_videoToolBar = this;
            DataContext = VodPlayerVM.Instance;
        }

        public void SetParent(VideoWindow videoWindow)
        {
            if (videoWindow == null)
            {
                return;
            }
            m_videoWindow = videoWindow;
            // Owner must be set before Show so the overlay stays above the video window and
            // minimizes with it.
            Owner = videoWindow;
            Show();
        }
    }
}
