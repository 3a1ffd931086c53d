/*
 * Shows a tip window whose text defaults to a creation-failure message. InitWnd replaces that
 * message only with non-empty text, and Window_Loaded copies the result into tipTB, so InitWnd
 * must run before showing.
 */
using System;
using System.Windows;

namespace Zenterix.Association.Layout
{
    public partial class CreateGuildTipWnd : Window
    {
        private string failedText = "啊哦，创建失败了，请重试！";
        public CreateGuildTipWnd()
        {
            this.InitializeComponent();
            this.UseLayoutRounding = true;
        }

        public void InitWnd(string tipText)
        {
            try
            {
                // Null or empty input keeps the default message rather than showing a blank tip.
                if (!string.IsNullOrEmpty(tipText))
                {
                    failedText = tipText;
                }
            }
            catch (Exception ex)
            {}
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

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.tipTB.Text = failedText;
            }
            catch (Exception ex)
            { }
        }
    }
}
