/*
 * Result dialog bound to the shared WatchVM instance; the user can drag it by holding the left
 * button and dismiss it with its close button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.JiaoYou.Module.WatchRoom.ViewModel;
using BelvaTra.Log;

namespace Zenterix.JiaoYou.Module.WatchRoom
{
    /// <summary>
    /// ReceptionResultWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ReceptionResultWnd : Window
    {
        public ReceptionResultWnd()
        {
            this.DataContext = WatchVM.Instance;
            InitializeComponent();
        }

        void CloseBtnClick(object sender, RoutedEventArgs e)
        {
            // Hide instead of Close keeps the window object alive, so the same instance can be
            // shown again.
            this.Hide();
        }

        private void MouseMoveWindow(object sender, MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // DragMove throws when the left button is not down, and the surrounding catch
                    // absorbs that.
                    this.DragMove();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
