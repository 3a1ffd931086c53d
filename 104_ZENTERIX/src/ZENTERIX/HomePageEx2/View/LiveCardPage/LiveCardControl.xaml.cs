/*
 * Shows a single live card bound to a CardInfo. A left click on its border enters that card's live
 * room through the shared HomePageVM, and any error is logged with its message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.HomePageEx2.Model;
using Zenterix.HomePageEx2.ViewModel;

namespace Zenterix.HomePageEx2.View.LiveCardPage
{
    /// <summary>
    /// LiveCardControl.xaml 的交互逻辑
    /// </summary>
    public partial class LiveCardControl : UserControl
    {
        public LiveCardControl()
        {
            InitializeComponent();
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (sender == null)
                    return;

                // Only a DataContext of type CardInfo leads to entering a room. Any other value
                // leaves the click without effect.
                if (DataContext is CardInfo info) {
                    HomePageVM.Instance.EnterCardLiveRoom(info, 0, 1);   
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("Border_MouseLeftButtonDown error:" + ex.Message);
                return;// do nothing
            }
        }
    }
}
