/*
 * Code-behind for a popup that picks a bullet-screen colour from eight check buttons, gated by the
 * user's fan badge in ToolBarVM. Opening requires login, then runs the view model's check and
 * update of the bullet-screen setting, refreshes the buttons from that state and shows the popup.
 * Clicking a button stores its Tag as the selector id and sets the matching 24-bit RGB colour on
 * the view model.
 */
using BelvaTra.Login;
using Zenterix.ChatView.ViewModel;
using Zenterix.PlayerModel.Ui;
using BelvaTra;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Zenterix.ChatView.Module.ToolBar
{
    /// <summary>
    /// FansBulletScreenCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class FansBulletScreenCtrl : UserControl
    {
        /// <summary>
        /// Position in this list equals the selector id: index 0 is btnCheck0 through index 7 is
        /// btnCheck7.
        /// </summary>
        private List<IconCheck> vCheckButton = new List<IconCheck>();

        private ToolBarVM vm;

        public FansBulletScreenCtrl()
        {
            // InitializeComponent runs first here because the named buttons are null until the
            // XAML has loaded.
            InitializeComponent();
            vm = ToolBarVM.Instance;
            this.DataContext = vm;
            vCheckButton.Add(btnCheck0);
            vCheckButton.Add(btnCheck1);
            vCheckButton.Add(btnCheck2);
            vCheckButton.Add(btnCheck3);
            vCheckButton.Add(btnCheck4);
            vCheckButton.Add(btnCheck5);
            vCheckButton.Add(btnCheck6);
            vCheckButton.Add(btnCheck7);
        }


        #region 粉丝蓝钻弹幕

        private void BulletScreenBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (BelvaTra.FXService.Instance.bLogined == false)
                {
                    BelvaTra.Login.LoginService.Instance.Login(BelvaTra.FXService.Instance.GetTopWnd());
                    return;
                }


                // The setting is checked and updated before the buttons are refreshed, so the
                // checked button and enabled states reflect the current values.
                vm.CheckBulletScreenSetting();
                vm.UpdateBulletScreenSetting();

                UpdateCheckButtonState();

                this.BulletScreenPopup.IsOpen = true;
            }
            catch (Exception)
            {
            }
        }

        private void UpdateCheckButtonState()
        {
            try
            {
                // iSelectorId indexes the list directly; a value outside 0–7 throws and is
                // swallowed, leaving the enable states below unset.
                vCheckButton[vm.iSelectorId].IsChecked = true;

                // Each colour unlocks at a badge level; for example level 9 enables buttons 1–3
                // but not 4–7.
                btnCheck1.IsEnabled = vm.localBadgeInfo.iBadgeLevel >= 4;
                btnCheck2.IsEnabled = vm.localBadgeInfo.iBadgeLevel >= 6;
                btnCheck3.IsEnabled = vm.localBadgeInfo.iBadgeLevel >= 8;
                btnCheck4.IsEnabled = vm.localBadgeInfo.iBadgeLevel >= 10;
                btnCheck5.IsEnabled = vm.localBadgeInfo.iBadgeLevel >= 14;
                btnCheck6.IsEnabled = vm.localBadgeInfo.iBadgeLevel >= 18;
                // Button 7 needs a positive level plus either the bVFan or bIsSuperFan flag.
                btnCheck7.IsEnabled= vm.localBadgeInfo.iBadgeLevel > 0 && (vm.localBadgeInfo.bVFan || vm.localBadgeInfo.bIsSuperFan);

            }
            catch (Exception)
            {
            }
        }

        private void CheckButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                IconCheck iconCheck = sender as IconCheck;
                if (iconCheck == null || iconCheck.Tag == null)
                {
                    return;
                }

                string sSelectorId = iconCheck.Tag.ToString();

                // A non-numeric Tag makes Convert.ToInt32 throw before assignment, so the selector
                // and colour stay unchanged.
                vm.iSelectorId = Convert.ToInt32(sSelectorId.ToString());
                // Ids outside 0–7 match no case and leave the previous colour in place.
                switch (vm.iSelectorId)
                {
                    case 0:
                        {
                            vm.iBulletScreenColor = 0xFFFFFF;
                        }
                        break;
                    case 1:
                        {
                            vm.iBulletScreenColor = 0x66FF99;
                        }
                        break;
                    case 2:
                        {
                            vm.iBulletScreenColor = 0xCCFF66;
                        }
                        break;
                    case 3:
                        {
                            vm.iBulletScreenColor = 0x22CECE;
                        }
                        break;
                    case 4:
                        {
                            vm.iBulletScreenColor = 0xFF706E;
                        }
                        break;
                    case 5:
                        {
                            vm.iBulletScreenColor = 0xFF66FF;
                        }
                        break;
                    case 6:
                        {
                            vm.iBulletScreenColor = 0xFFCC00;
                        }
                        break;
                    case 7:
                        {
                            vm.iBulletScreenColor = 0xFF6699;
                        }
                        break;
                }
                
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
