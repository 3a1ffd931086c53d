/*
 * Shows the shared guru list, bound to the GuruInfosManagerVM singleton, and starts ordering from
 * it. Closing only hides the window, so the same instance and its bindings stay alive to be shown
 * again. When an order button is clicked, its Tag first selects the current guru through the view
 * model. Only after that is the guru's pay-dialog command run, with this window as its argument.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight.Command;
using Zenterix.JiaoYouOrder.ViewModel;
using System.ComponentModel;
using Zenterix.JiaoYouOrder.UI;
using Zenterix.JiaoYou.RoomOrderModule.ViewModel;

namespace Zenterix.JiaoYou.RoomOrderModule.Viwer
{
    /// <summary>
    /// GuruInfoWindow.xaml 的交互逻辑
    /// </summary>
    public partial class GuruInfoWindow : Window
    {
        public GuruInfoWindow()
        {
            DataContext = GuruInfosManagerVM.Instance();
            InitializeComponent();
            Closing += OnClosing;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Cancelling the close and hiding instead keeps the window reusable, because a WPF
            // window that has really been closed cannot be shown again.
            e.Cancel = true;
            Hide();
        }

        private void Title_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left button is not down; the state check and the empty
                // catch keep a click on the title from failing.
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {

            }
        }

        private void CloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        private void ListBoxItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Marking the request handled stops the list from scrolling by itself when an item
            // gets focus or selection.
            e.Handled = true;
        }

        private void ButtonToOrder_OnClick(object sender, RoutedEventArgs e)
        {
            object[] aParam = new object[2];
            aParam[0] = ((Zenterix.JiaoYouOrder.UI.TextButton)sender).Tag;
            aParam[1] = this;
            GuruInfosManagerVM.Instance().UpdateCurrentGuruCommand?.Execute(aParam[0]);
            if (GuruInfosManagerVM.Instance().CurrentGuruInfo != null)
            {
                GuruInfosManagerVM.Instance().CurrentGuruInfo.OnOrderPayShowCommand?.Execute(aParam[1]);
            }
        }
    }
}
