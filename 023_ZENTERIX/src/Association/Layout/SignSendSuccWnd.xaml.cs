/*
 * A draggable confirmation window: a left-button press on it starts a window drag, and the close
 * button only closes it. The copy button puts the text of InfoTB on the clipboard and then closes.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.Association.Layout
{
    public partial class SignSendSuccWnd : Window
    {
        public SignSendSuccWnd()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception)
            {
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
            catch (Exception)
            {
            }
        }

        private void CopyAndClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If setting the clipboard throws, the catch skips Close, so the window stays open
                // with the text still shown.
                Clipboard.SetText(InfoTB.Text);
                Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
