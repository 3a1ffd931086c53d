/*
 * Confirmation dialog bound to the TVViewModel singleton. Its close and confirm buttons set
 * DialogResult to false or true, which ends ShowDialog with that answer. The left mouse button
 * drags the window.
 */
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ExtraBoxs.Module.TVView
{
    /// <summary>
    /// 翻牌成为粉丝
    /// </summary>
    public partial class ToBeFansWnd : Window
    {
        public ToBeFansWnd()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Gives the caller false, the same value ShowDialog returns when the window is
                // closed without confirming.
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
                // DragMove throws when the left button is not held, so the state is checked first.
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
                // Assigning DialogResult also closes the window, so no explicit Close is needed.
                DialogResult = true;
            }
            catch (Exception exception)
            {

            }
        }
    }
}
