/*
 * Modal prompt window bound to the view model from TVViewModel.Instance(). ShowDialog returns true
 * when the user confirms with the sure button and false when the close button is used, and the
 * window can be dragged with the left mouse button.
 */
using BelvaTra.UILibrary.UI;
using Zenterix.RoomExtra.TVView.ViewModel;
using System;
using System.Security.Principal;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.RoomExtra.TVView
{
    /// <summary>
    /// 立即助威窗口
    /// </summary>
    public partial class ToBeFansWnd : Window
    {
        public ToBeFansWnd()
        {
            InitializeComponent();
            this.DataContext = TVViewModel.Instance();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = false;
            }
            catch (Exception)
            { }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // The press check keeps DragMove from throwing when the button is not down.
                if (e.ButtonState == MouseButtonState.Pressed)
                    this.DragMove();
            }
            catch (Exception)
            {}
        }

        private void sureBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Setting DialogResult also closes the dialog, so no separate Close call is needed
                // here.
                this.DialogResult = true;
            }
            catch (Exception)
            { }
        }
    }
}
