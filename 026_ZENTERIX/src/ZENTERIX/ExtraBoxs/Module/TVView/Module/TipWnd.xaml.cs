/*
 * A modal tip box. ShowWnd puts the text into tipText, sets the dialog's owner to the window
 * FXService reports as top, and blocks until the close button closes it; a left press drags the
 * window.
 */
using System;
using BelvaTra;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;

namespace Zenterix.ExtraBoxs.Module.TVView.Module
{
    /// <summary>
    /// TipWnd.xaml 的交互逻辑
    /// </summary>
    public partial class TipWnd : Window
    {
        public TipWnd()
        {
            InitializeComponent();
        }

        public void ShowWnd(string text)
        {
            try
            {
                // Null or empty text returns at once, with nothing shown and the caller not
                // blocked.
                if (String.IsNullOrEmpty(text))
                {
                    return;
                }


                tipText.Text = text;
                Owner = FXService.Instance.GetTopWnd();
                // ShowDialog blocks the caller until the window closes. A WPF window that has been
                // closed cannot be shown again, so each tip needs a new TipWnd.
                this.ShowDialog();
            }
            catch (Exception)
            {
            }
        }
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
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
                // DragMove throws unless the left button is down, which is why ButtonState is
                // checked first.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

    }
}
