/*
 * Shows guru details bound to the shared GuruInfosManagerVM. Closing is cancelled and turned into
 * a hide so the window can be reshown, and the title bar drags it. The order button first makes
 * the guru in its Tag the current one, then runs that guru's pay-show command with this window as
 * parameter.
 */
using Zenterix.JiaoYou.OrderModule.Guru.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Zenterix.JiaoYou.OrderModule.Guru.View
{
    public partial class GuruInfoWindow : Window
    {
        public GuruInfoWindow()
        {
            this.DataContext = GuruInfosManagerVM.Instance;
            this.InitializeComponent();
            Closing += OnClosing;
        }

        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close keeps the window object alive for reuse; Hide only makes it
            // invisible.
            e.Cancel = true;
            Hide();
        }

        private void Title_OnMouseLeftButtonDown ( object sender, MouseButtonEventArgs e )
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch ( Exception  )
            {
            }
        }
        private void CloseButton_OnClick ( object sender, RoutedEventArgs e )
        {
            this.Hide ();
        }

        private void ListBoxItem_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            // Marking the request handled stops the list from scrolling to an item when it takes
            // focus.
            e.Handled = true;
        }

        private void ButtonToOrder_OnClick ( object sender, RoutedEventArgs e )
        {
            object[] data = new object[2];
            data[0] = ( sender as BelvaTra.UILibrary.UI.TextButton ).Tag;
            data[1] = this;

            // The current guru must be updated before CurrentGuruInfo is read; if the command is
            // null, the previous current guru is used.
            GuruInfosManagerVM.Instance.UpdateCurrentGuruCommand?.Execute ( data[0] );
            if ( GuruInfosManagerVM.Instance.CurrentGuruInfo != null )
                GuruInfosManagerVM.Instance.CurrentGuruInfo.OnOrderPayShowCommand?.Execute ( data [1] );
        }
    }
}
