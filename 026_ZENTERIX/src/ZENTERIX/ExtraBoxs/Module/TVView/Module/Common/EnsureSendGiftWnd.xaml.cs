/*
 * Gift-sending confirmation dialog bound to TVViewModel.Instance(). SetContent fills in the gift
 * image URL and count, OK and Cancel answer through DialogResult, and a left-button press drags
 * the window.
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
    /// EnsureSendGiftWnd.xaml 的交互逻辑
    /// </summary>
    public partial class EnsureSendGiftWnd : Window
    {
        public EnsureSendGiftWnd()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        public void SetContent(string url,int count)
        {
            // Tag holds the URL as a plain string and nothing in this class turns it into an
            // image; a count of 0 or a negative count is displayed unchanged.
            GiftImage.Tag = url;
            GiftCountTextBlock.Text = count.ToString();
        }

        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            try 
            {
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
                // Assigning DialogResult closes the dialog and makes ShowDialog return true; on a
                // window not opened modally the assignment throws and is logged.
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
