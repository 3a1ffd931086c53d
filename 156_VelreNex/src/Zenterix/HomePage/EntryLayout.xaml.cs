/*
 * Provides the home page entry control. It binds to the shared HomePageVm instance and hands that
 * view model four actions (play, stop, pause, volume) that forward to this control's VideoLayout
 * element. The view model can then drive playback without knowing about the control.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.HomePage.ViewModel;

namespace Zenterix.HomePage
{
    /// <summary>
    /// EntryLayout.xaml 的交互逻辑
    /// </summary>
    public partial class HomePageEntry : UserControl
    {
        public HomePageEntry()
        {
            InitializeComponent();
            // Each assignment replaces the previous action, so the most recently constructed entry
            // control is the one that receives playback calls.
            this.InitAction();
            DataContext = HomePageVm.Instance;
        }
        private void InitAction()
        {
            HomePageVm.Instance.PlayMediaAction = (videoInfo, streamInfo, sContext, iSituation) =>
            {
                this.VideoLayout.Play(videoInfo, streamInfo, sContext, iSituation);
            };

            HomePageVm.Instance.StopMediaAction = () =>
            {
                this.VideoLayout.Stop();
            };

            HomePageVm.Instance.PauseMediaAction = () =>
            {
                this.VideoLayout.Pause();
            };
            HomePageVm.Instance.VolumeMediaAction = i =>
            {
                this.VideoLayout.NoticeVolume(i);
            };
        }
    }
}
