/*
 * Window for the live announcement, bound to the shared WatchVM, which fetches the announcement
 * when the window is built. It closes on its button, drags on mouse down and shows a length
 * counter. Any error while updating the counter is ignored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.JiaoYouRoom.Viwer
{
    /// <summary>
    /// PresenterLiveAnnouncement.xaml 的交互逻辑
    /// </summary>
    public partial class PresenterLiveAnnouncement : Window 
    {
	    
	    
        public PresenterLiveAnnouncement()
        {
            InitializeComponent();
            DataContext = WatchVM.Instance();
            WatchVM.Instance().FetchLiveAnnouncement();
        }

        private void CloseWindows(object sender, RoutedEventArgs e)
        {
            Close();
        }


        private void mouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left mouse button is down.
            DragMove();
        }
	    
	    
	    
        private void TextChange(object sender, TextChangedEventArgs e)
        {
            try
            {
                // CheckBeginInvokeOnUI runs the update at once on the UI thread and queues it
                // otherwise; it needs DispatcherHelper to have been initialized.
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    contextCount.Text = string.Format("{0}/{1}", content.Text.Length, content.MaxLength);
                }));
            }
            catch
            {

            }
        }
    }
}
