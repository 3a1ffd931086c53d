using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.MsgBus.TPBusiness.JiaoYou;
using Zenterix.PropertyView.ViewModel;

namespace Zenterix.PropertyView
{
    /// <summary>
    /// The recipient chooser of the gift windows in a multi-guest room; the choice lives in the
    /// shared SendPropViewModel, which SendGift reads.
    /// </summary>
    public partial class ChooseJiaoyouAnchor : UserControl
    {
        SendPropViewModel vm = SendPropViewModel.Instance();

        public ChooseJiaoyouAnchor()
        {
            DataContext = vm;
            InitializeComponent();
        }

        public void UpdateJiaoyouStatus()
        {
            try
            {
                vm.bIsJiaoYouModel = PropertyViewModel.Instance().bIsJiaoYouModel;
                if (vm.bIsJiaoYouModel)
                {
                    vm.UpdateJiaoYouModelData();
                }
            }
            catch (Exception)
            {
            }
        }

        public bool IsUserForSendPopup()
        {
            return UserForSendPopup.IsOpen;
        }

        private void TbNick_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            UserForSendPopup.IsOpen = true;
        }

        private void SendGirtUserItemCtrl_Click(object sender, RoutedEventArgs e)
        {
            vm.AddSelectItem((sender as FrameworkElement)?.Tag as JiaoYouSendGiftUserInfo);
            UserForSendPopup.IsOpen = false;
        }
    }
}
