/*
 * Shows a movable tip window. InitWnd stores the message and Window_Loaded copies it into InfoTB,
 * so InitWnd must be called before the window is shown for the text to appear.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.Association.Layout
{
    public partial class AutoResizeTipWnd : Window
    {
        private string TipMsg = "";
        public AutoResizeTipWnd()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }

        public void InitWnd(string msg)
        {
            try
            {
                TipMsg = msg;
            }
            catch (Exception ex)
            { }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Pressing the left button anywhere on the window that does not handle the press itself
        /// lets the user drag the window.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, so it is called only while the
                // press is still active.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception ex)
            { }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.InfoTB.Text = TipMsg;
            }
            catch (Exception ex)
            { }
        }
    }
}
