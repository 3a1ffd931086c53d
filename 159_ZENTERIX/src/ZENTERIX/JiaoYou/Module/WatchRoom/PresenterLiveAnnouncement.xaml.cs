/*
 * Dialog window for editing the presenter's live announcement, bound to the shared AnchorVM
 * singleton. The constructor asks that view model to fetch the current announcement once the
 * bindings are in place. Save passes the text box contents back to the same view model and closes.
 * A counter beside the box shows the typed length against the box's MaxLength.
 */
using BelvaTra.UILibrary.UI;
using Zenterix.JiaoYou.Module.Anchor.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.JiaoYou.Module.WatchRoom
{
    public partial class PresenterLiveAnnouncement : Window
    {
        public PresenterLiveAnnouncement()
        {
            this.InitializeComponent();
            this.DataContext = AnchorVM.Instance;

            AnchorVM.Instance.FetchLiveAnnouncement();
        }

        private void CloseWindows(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Save(object sender, RoutedEventArgs e)
        {
            AnchorVM.Instance.SaveLiveAnnouncement(this.content.Text);
            this.Close();
        }

        private void mouseDown(object sender, MouseButtonEventArgs e)
        {
            // WPF's DragMove moves the window with the mouse and only works while the left button
            // is held down.
            this.DragMove();
        }

        private void TextChange(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Any exception while building the counter text is swallowed, so typing is never
                // interrupted by the counter.
                this.contextCount.Text = String.Format("{0}/{1}", this.content.Text.Length, this.content.MaxLength);
            }
            catch
            {

            }

        }
    }
}
