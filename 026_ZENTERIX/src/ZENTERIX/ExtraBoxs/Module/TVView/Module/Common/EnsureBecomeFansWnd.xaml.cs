/*
 * Confirmation dialog bound to TVViewModel.Instance() that shows a gift image URL and a count. OK
 * and Cancel close it by setting DialogResult to true or false, and a left-button press drags the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra.Log;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.Common
{
    /// <summary>
    /// EnsureBecomeFansWnd.xaml 的交互逻辑
    /// </summary>
    public partial class EnsureBecomeFansWnd : Window
    {
        public EnsureBecomeFansWnd()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        public void SetContent(string url,int count)
        {
            // The URL is only stored in the image's Tag and nothing here loads it; the count
            // becomes plain decimal text, so 12 shows as "12".
            GiftImage.Tag = url;
            GiftCountTextBlock.Text = count.ToString();
        }

        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            try 
            {
                // Setting DialogResult also closes the window. If the window was opened with Show
                // instead of ShowDialog, the setter throws and the error is only logged.
                DialogResult = false;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }

        private void OnClickOK(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }
    }
}
