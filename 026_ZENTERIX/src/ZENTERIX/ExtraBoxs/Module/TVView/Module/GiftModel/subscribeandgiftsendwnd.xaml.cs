/*
 * Dialog window bound to the shared view model. It can be dragged by its body, and its OK and
 * Cancel buttons close it with a true or false DialogResult.
 */
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra.Log;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.GiftModel
{
    /// <summary>
    /// SubscribeAndGiftSendWnd.xaml 的交互逻辑
    /// </summary>
    public partial class SubscribeAndGiftSendWnd : Window
    {
        public SubscribeAndGiftSendWnd()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove works only while the left button is pressed and throws otherwise, so
                // this check and the catch keep a late event from escaping.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }
        }

        private void OnClickOK(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult closes the window and becomes ShowDialog's return value. It
                // throws if the window was not shown with ShowDialog, and that is logged.
                this.DialogResult = true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }
        }

        private void OnClickCancel(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString(), 2);
            }
        }
    }
}
