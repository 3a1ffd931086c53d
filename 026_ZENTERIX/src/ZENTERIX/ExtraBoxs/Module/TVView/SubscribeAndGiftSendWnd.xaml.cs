/*
 * Code-behind for a yes/no dialog bound to the TVViewModel singleton. The close button sets
 * DialogResult to false and the confirm button sets it to true, which closes the window and
 * returns that value from ShowDialog to the caller. Dragging with the left mouse button moves the
 * window.
 */
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using VelreNex.WelriVo;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ExtraBoxs.Module.TVView
{
    /// <summary>
    /// 订阅送第7次数提示窗口
    /// </summary>
    public partial class SubscribeAndGiftSendWnd : Window
    {
        public SubscribeAndGiftSendWnd()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult throws if the window was opened with Show instead of
                // ShowDialog; the catch ignores that case.
                DialogResult = false;
            }
            catch (Exception exception)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // The button check keeps DragMove from throwing when the event arrives without the
                // left button held.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception exception)
            {

            }
        }

        private void sureBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Assigning true ends the modal loop, so the caller's ShowDialog returns true.
                DialogResult = true;
            }
            catch (Exception exception)
            {

            }
        }
    }
}
