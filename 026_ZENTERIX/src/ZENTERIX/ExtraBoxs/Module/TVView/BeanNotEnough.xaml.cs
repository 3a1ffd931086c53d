/*
 * Modal prompt bound to the object that TVViewModel.Instance() returns. It tells the user that
 * their gold-bean or silver-bean balance is too low. The caller reads the result of ShowDialog:
 * true means the confirm button was pressed, and false means the close button was pressed.
 */
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ExtraBoxs.Module.TVView
{
    /// <summary>
    /// BeanNotEnough.xaml 的交互逻辑
    /// </summary>
    public partial class BeanNotEnough : Window
    {
        /// <summary>
        /// bShowGold picks the message. It defaults to false, so the silver-bean text is shown
        /// unless gold is asked for.
        /// </summary>
        public BeanNotEnough(bool bShowGold = false)
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();

            if (bShowGold)
            {
                TipTextBlock.Text = "金豆余额不足，请去充值！";
            }
            else
            {
                TipTextBlock.Text = "银豆余额不足，请去充值！";
            }
        }
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult closes a window opened with ShowDialog. If it was not shown
                // modally, WPF throws, and the exception is swallowed.
                DialogResult = false;
            }
            catch (Exception ex)
            {
                return;
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, so the window can be dragged
                // only while it is pressed.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }

        private void sureBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // True marks the prompt as confirmed, so the caller can go on to recharge.
                DialogResult = true;
            }
            catch (Exception ex)
            {
                return;
            }
        }
    }
}
