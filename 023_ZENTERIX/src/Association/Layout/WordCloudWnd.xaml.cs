/*
 * Window that shows a streamer's word clouds. The constructor binds a fresh WordCloudViewModel,
 * and InitWordCloudWnd must run before the window loads to fill it with the ids, nickname and live
 * description. Window_Loaded then sets the title and makes two word-cloud requests, with first
 * argument 0 and 1. The radio handlers pass index 0 on check and 1 on uncheck to UserDefCtrl. The
 * window can be dragged by its body and is closed from an icon button.
 */
using Zenterix.Association.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// wordcloudwnd.xaml 的交互逻辑
    /// </summary>
    public partial class WordCloudWnd : Window
    {
        /// <summary>
        /// Kept in the window as well as in the view model because the load and radio handlers pass
        /// it on.
        /// </summary>
        private long lPUid { get; set; }
        private WordCloudViewModel vm;

        public WordCloudWnd()
        {
            this.vm = new WordCloudViewModel();
            this.DataContext = (object)this.vm;
            // DataContext is set before InitializeComponent, so the XAML bindings resolve against
            // vm as soon as they are created.
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }

        public void InitWordCloudWnd(long puid, long pYYId, string pnick, string liveDesc)
        {
            try
            {
                this.lPUid = puid;
                this.vm.lPUid = puid;
                this.vm.lPYYId = pYYId;
                this.vm.PNick = pnick;
                this.vm.LiveDesc = liveDesc;
            }
            catch (Exception ex)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is held down, hence this state check.
                if (e.ButtonState == MouseButtonState.Pressed)
                    this.DragMove();
            }
            catch (Exception ex)
            {
            }
        }

        private void IconButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.vm == null)
                    return;
                this.TitleLabel.Text = string.Format("弹幕词云 - {0} ({1})", (object)this.vm.PNick, (object)this.vm.lPYYId);
                // Both requests use lPUid, which stays 0 unless InitWordCloudWnd ran first.
                this.vm.ReqRecentLiveWordCloud(0, this.lPUid, 1);
                this.vm.ReqRecentLiveWordCloud(1, this.lPUid, 1);
            }
            catch (Exception ex)
            {
            }
        }

        private void ThisRadio_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.UserDefCtrl.SetRadioIndex(0, this.lPUid);
            }
            catch (Exception ex)
            {
            }
        }

        private void ThisRadio_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                this.UserDefCtrl.SetRadioIndex(1, this.lPUid);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
