/*
 * Builds a layout of three VideoView tiles numbered 1 to 3. Each tile is added to the container of
 * the same number from the XAML, and each creates its own VideoVM.
 */
using Zenterix.AngleLive.Module.Video.View;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.AngleLive.Module.Video
{
    /// <summary>
    /// VideoLayout.xaml 的交互逻辑
    /// </summary>
    public partial class VideoLayout : UserControl
    {
        public VideoLayout()
        {
            InitializeComponent();

            // The children can be added only after InitializeComponent has created the VideoView1
            // to VideoView3 containers.
            VideoView videoView1 = new VideoView(1);
            VideoView1.Children.Add(videoView1);

            VideoView videoView2 = new VideoView(2);
            VideoView2.Children.Add(videoView2);

            VideoView videoView3 = new VideoView(3);
            VideoView3.Children.Add(videoView3);
        }
    }
}
