/*
 * A modal prompt for a line of text, bound to the shared main video-manager view model. The caller
 * reads DialogResult: it is true only when the input box holds non-blank text, and false for
 * close, cancel or blank input.
 */
using System;

using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using Zenterix.VideoManagerWindow.ViewModel;


using Wup;
using Zenterix.VideoManagerWindow.Model;
using QuaneRex;

namespace Zenterix.VideoManagerWindow
{
    /// <summary>
    /// InputTitleWnd.xaml 的交互逻辑
    /// </summary>
    public partial class InputTitleWnd : Window
    {
        VideoManagerMainViewModel vm;
        public InputTitleWnd()
        {
            // The data context is set before InitializeComponent so XAML bindings resolve against
            // the shared view model as soon as they are created.
            vm = VideoManagerMainViewModel.Instance();
            this.DataContext = vm;

            InitializeComponent();

            this.UseLayoutRounding = true;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
               
                this.DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {

            }
        }

        private void cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
                Close();
            }
            catch (Exception ex)
            { }
        }

        private void saveBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Whitespace-only input counts as empty, so "   " trims to "" and gives false, the
                // same result as cancelling.
                if (string.IsNullOrEmpty(inputBox.Text) || inputBox.Text.Trim() == "")
                {
                    this.DialogResult = false;
                }
                else
                {
                    this.DialogResult = true;
                }

                Close();
            }
            catch (Exception ex)
            { }
        }
    }
}
