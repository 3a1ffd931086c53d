/*
 * A window bound to JiaoyouVM. Its close button hides it rather than closing it, so the same
 * instance can be shown again, and it can be dragged while the left mouse button is held.
 */
using BelvaTra.UI.Controls.Buttons;
using Zenterix.JiaoyouPage.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.JiaoyouPage.Module
{
    /// <summary>
    /// ReceptionResultWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ReceptionResultWnd : Window
    {
        public ReceptionResultWnd()
        {
            // DataContext is set before InitializeComponent, so bindings find the view model as
            // the XAML loads.
            this.DataContext = JiaoyouVM.Instance;
            InitializeComponent();
        }
        private void CloseBtnClick(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }
        private void MouseMoveWindow(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    this.DragMove();  
                }
            }
            catch (Exception)
            {
            }
        }

    }
}
