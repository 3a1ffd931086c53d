/*
 * Small draggable popup showing a fan badge. The constructor binds a BadgeModel built from the
 * badge name and a key made of the level followed by "@0". The close button closes the window, and
 * a left press anywhere on it starts a drag.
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
    /// FansTipWnd.xaml 的交互逻辑
    /// </summary>
    public partial class FansTipWnd : Window
    {
        public FansTipWnd(string name,int iBadgeLevel)
        {
            InitializeComponent();
            // For example, level 12 gives sFansKey "12@0".
            DataContext = new BadgeModel()
            {
                sBadgeName = name,
                sFansKey = iBadgeLevel+"@0"
            };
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
                // DragMove is only called while the left button is down, because WPF throws when
                // it is called otherwise.
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
