/*
 * Lets the viewer pick a bullet-screen colour from eight IconCheck buttons in a popup bound to the
 * shared ToolBarViewModel singleton. Opening the popup requires a logged-in user. It then
 * refreshes the model's settings and the buttons' checked and enabled states. Clicking a button
 * writes its index and a matching RGB value back to the model, and vCheckButton ties each index to
 * its button, so vm.iSelectorId is both the model's selection and a list position.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Zenterix.MsgBus;
using Zenterix.RoomInteractive.Ui;

namespace Zenterix.RoomInteractive.Module.ToolBar
{
    /// <summary>
    /// FansBulletScreenCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class FansBulletScreenCtrl : UserControl
    {
        private ToolBarViewModel vm;

        public FansBulletScreenCtrl()
        {
            // DataContext is set before InitializeComponent so XAML bindings resolve against the
            // singleton from the first layout.
            vm = ToolBarViewModel.Instance;
            this.DataContext = vm;
            InitializeComponent();
            // Order matters: list position i must hold btnCheck i, because UpdateCheckButtonState
            // and CheckButton_Click both treat iSelectorId as that position.
            vCheckButton.Add(btnCheck0);
            vCheckButton.Add(btnCheck1);
            vCheckButton.Add(btnCheck2);
            vCheckButton.Add(btnCheck3);
            vCheckButton.Add(btnCheck4);
            vCheckButton.Add(btnCheck5);
            vCheckButton.Add(btnCheck6);
            vCheckButton.Add(btnCheck7);
        }


        private void BulletScreenBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A logged-out user gets the login flow instead, and the popup stays closed.
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login((Window)null);
                    return;
                }

                // Model settings are refreshed before the buttons read them, so the popup opens on
                // current state; an exception anywhere here skips the rest and the popup is not
                // opened.
                vm.CheckBulletScreenSetting();
                vm.UpdateBulletScreenSetting();
                UpdateCheckButtonState();
                this.BulletScreenPopup.IsOpen = true;

            }
            catch
            {
                
            }

        }


        private List<IconCheck> vCheckButton = new List<IconCheck>();

        private void UpdateCheckButtonState()
        {
            try
            {
                // An iSelectorId outside 0 to 7 throws here, and the catch then skips every enable
                // update below. btnCheck0 is never disabled; the others need badge levels 4, 6, 8,
                // 10, 14 and 18, so level 9 enables buttons 1 to 3 only.
                vCheckButton[vm.iSelectorId].IsChecked = true;
                btnCheck1.IsEnabled = vm.localBadgeInfo.iBadgeLevel >= 4;
                btnCheck2.IsEnabled = vm.localBadgeInfo.iBadgeLevel >= 6;
                btnCheck3.IsEnabled = vm.localBadgeInfo.iBadgeLevel >= 8;
                btnCheck4.IsEnabled = vm.localBadgeInfo.iBadgeLevel >= 10;
                btnCheck5.IsEnabled = vm.localBadgeInfo.iBadgeLevel >= 14;
                btnCheck6.IsEnabled = vm.localBadgeInfo.iBadgeLevel >= 18;
                btnCheck7.IsEnabled = vm.localBadgeInfo.iBadgeLevel > 0 && (vm.localBadgeInfo.bVFan || vm.localBadgeInfo.bIsSuperFan);
            }
            catch
            {
                
            }
        }

        private void CheckButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IconCheck iconItem = sender as IconCheck;
                if (iconItem == null || iconItem.Tag == null)
                {
                    return;
                }

                var cTag = (iconItem.Tag).ToString();
                // Tag must parse as an integer; a non-numeric Tag throws and leaves selection and
                // colour unchanged. A number outside 0 to 7 is still stored but falls to default,
                // keeping the previous colour.
                vm.iSelectorId = System.Convert.ToInt32(cTag.ToString());
                switch (vm.iSelectorId)
                {
                    case 0:
                        vm.iBulletScreenColor = 0xFFFFFF;
                        break;
                    case 1:
                        vm.iBulletScreenColor = 0x66FF99;
                        break;
                    case 2:
                        vm.iBulletScreenColor = 0xCCFF66;
                        break;
                    case 3:
                        vm.iBulletScreenColor = 0x22CECE;
                        break;
                    case 4:
                        vm.iBulletScreenColor = 0xFF706E;
                        break;
                    case 5:
                        vm.iBulletScreenColor = 0xFF66FF;
                        break;
                    case 6:
                        vm.iBulletScreenColor = 0xFFCC00;
                        break;
                    case 7:
                        vm.iBulletScreenColor = 0xFF6699;
                        break;
                    default:break;
                }
            }
            catch { }

        }
    }
}
