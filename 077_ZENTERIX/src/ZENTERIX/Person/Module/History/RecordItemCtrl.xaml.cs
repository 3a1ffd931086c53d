/*
 * Code-behind for the video history card. It only shows a hover mask while the pointer is over the
 * card and hides it again on leave, logging any exception instead of throwing it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Zenterix.Person.Module.History
{
    /// <summary>
    /// VideoHistoryCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class VideoHistoryCtrl : UserControl
    {
        public VideoHistoryCtrl()
        {
            InitializeComponent();
           


        }

        private void TotalGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                this.HoverMaskBorder.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void TotalGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                // Hidden keeps the mask's layout space, so hiding it does not resize the card.
                this.HoverMaskBorder.Visibility = Visibility.Hidden;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);   
               
            }
            
        }
    }
}
