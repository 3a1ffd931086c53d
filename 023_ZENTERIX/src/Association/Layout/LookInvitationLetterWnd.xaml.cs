/*
 * Displays a stored invitation letter's text in a draggable window. Init must be called before the
 * window loads, because Window_Loaded copies the stored text into DescTB once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.Association.Layout
{
    /// <summary>
    /// LookInvitationLetterWnd.xaml 的交互逻辑
    /// </summary>
    public partial class LookInvitationLetterWnd : Window
    {
        public LookInvitationLetterWnd()
        {
            InitializeComponent();
            UseLayoutRounding = true;
        }

        private string GuildDesc = "";

        /// <summary>
        /// Only stores the text; calling it after the window has loaded does not update the
        /// display.
        /// </summary>
        public void Init(string desc)
        {
            try
            {
                GuildDesc = desc;
            }
            catch(Exception EX)
            {

            }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch(Exception EX)
            {

            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // The pressed-state check keeps DragMove from throwing when the left button has
                // already been released.
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch(Exception EX)
            {

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                DescTB.Text = GuildDesc;
            }
            catch(Exception EX)
            {

            }
        }
    }
}
