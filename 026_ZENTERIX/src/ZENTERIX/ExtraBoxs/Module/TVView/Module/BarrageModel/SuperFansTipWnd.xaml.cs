/*
 * Draggable popup for a super fan badge. It binds a BadgeModel whose key packs level, flag, badge
 * id and extinguished state, and picks its prompt text from the flag. Its upgrade button closes
 * the window, then asks the shared TVViewModel to start either the Plus or the regular super fan
 * flow. Flag 4 selects the Plus path for both the text and the button.
 */
using Zenterix.ExtraBoxs.Module.TVView.Model;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.BarrageModel
{
    /// <summary>
    /// SuperFansTipWnd.xaml 的交互逻辑
    /// </summary>
    public partial class SuperFansTipWnd : Window
    {
        /// <summary>
        /// Set only in the constructor and read by OnSFUpdateClick, so the text shown and the
        /// action taken agree.
        /// </summary>
        bool bIsSFFansPlus = false;

        public SuperFansTipWnd(string name,int iBadgeLevel, int iSFFlag, long lBadgeId,int iExtinguished)
        {
            InitializeComponent();
            // Level 10, flag 4, badge id 123 and extinguished 1 give "10@4@123@False@0@@1". The
            // False, 0 and empty slots are fixed in this window.
            DataContext = new BadgeModel()
            {
                sBadgeName = name,
                sFansKey = iBadgeLevel+"@"+ iSFFlag + "@"+ lBadgeId + "@False@0@@"+ iExtinguished
            };
            bIsSFFansPlus = iSFFlag == 4;
            if (bIsSFFansPlus)
            {
                decs.Text = "需要成为年费超粉Plus ";
            }
            else
            {
                decs.Text = "需要成为年费超粉 ";
            }
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// 鼠标拖动
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch (Exception ex)
            {
            }
        }

        

        private void OnSFUpdateClick(object sender, RoutedEventArgs e)
        {
            // The popup closes before the view model call runs.
            Close();
            if (bIsSFFansPlus)
            {
                TVViewModel.Instance().ToBeSuperFansPlus();
            }
            else
            {
                TVViewModel.Instance().ToBeSuperFans();
            }
        }

    }
}
