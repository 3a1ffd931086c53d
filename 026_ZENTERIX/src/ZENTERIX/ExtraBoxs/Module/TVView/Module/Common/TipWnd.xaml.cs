/*
 * Modal tip window: ShowWnd puts text into the tip and blocks until the close button closes it,
 * and a left-button press on the window drags it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra.Log;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.Common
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
                // Null or empty text returns before ShowDialog, so no window appears and the
                // caller is not blocked.
                if (string.IsNullOrEmpty(text))
                    return;
                tipText.Text = text;
                ShowDialog();
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Close ends the ShowDialog call started in ShowWnd, which lets ShowWnd return.
                this.Close();
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // Checking for Pressed keeps DragMove, which throws unless the left button is
                // held, from running.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("ExtraBoxs.TVView", ex.Message.ToString());
            }
        }
    }
}
