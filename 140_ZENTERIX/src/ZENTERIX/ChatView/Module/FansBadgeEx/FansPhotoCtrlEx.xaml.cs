/*
 * Handles the fans button in the chat area. Each click reports an analytics event and sends guests
 * to login. For logged-in users it toggles the fans popup, picks a tab and asks the shared
 * FansBadgeVMEx singleton for fresh fans data. The control shares that singleton with the other
 * fans views and registers itself on it once loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra;
using BelvaTra.Report;
using Zenterix.ChatView.ViewModel;
using static Zenterix.ChatView.Module.FansBadgeEx.ViewModel.FansBadgeVMEx;
using Zenterix.ChatView.Module.FansBadgeEx.ViewModel;

namespace Zenterix.ChatView.Module.FansBadgeEx
{
    /// <summary>
    /// FansPhotoCtrlEx.xaml 的交互逻辑
    /// </summary>
    public partial class FansPhotoCtrlEx : UserControl
    {
        FansBadgeVMEx vm;
        public FansPhotoCtrlEx()
        {
            InitializeComponent();
            vm = FansBadgeVMEx.Instance;
            this.Loaded += FansPhotoCtrlEx_Loaded;
            this.DataContext = vm;
        }

        private void FansPhotoCtrlEx_Loaded(object sender, RoutedEventArgs e)
        {
            // Registering on Loaded rather than in the constructor gives the view model a control
            // that is already in the visual tree.
            vm._FansPhotoCtrlLayout = this;
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The report has its own try so that a failure there is only logged and the login
                // check and popup still run.
                try
                {
                    var pars = new List<Tuple<string, string>>();
                    pars?.Add(new Tuple<string, string>("anchor_uid", ToolBar.ToolBarVM.Instance._lRoomPid.ToString()));
                    pars?.Add(new Tuple<string, string>("game_id", ChatViewVM.Instance.iRoomGameId.ToString()));
                    pars?.Add(new Tuple<string, string>("room_id", ChatViewVM.Instance.iRoomId.ToString()));
                    WelriTo.ReportEventWithPropParam("click/fans", "点击成为粉丝按钮", pars, "直播间", "弹幕聊天/成为粉丝");
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message, 2);
                }

                // When the user is not logged in, the login flow opens and the method stops, so
                // the popup and data query run only for logged-in users.
                if (!FXService.Instance.bLogined)
                {
                    BelvaTra.Login.LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }

                if (vm == null)
                {
                    return;
                }

                // Because this toggles, a second click closes the popup, but the tab selection and
                // data request below still run.
                FansGroupHintPopup.IsOpen = !FansGroupHintPopup.IsOpen;

                vm.eSelItemType = FansItemType.FansGroupInfo;
                // The group tab is chosen when the user already holds the current anchor's badge,
                // and the fans tab otherwise.
                if (vm.bHaveCurrentAnchorBadge)
                {
                    tabFansGroup.IsChecked = true;
                }
                else
                {
                    tabFans.IsChecked = true;
                }

                vm.GetFansInfoCmdByProtect();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message, 2);
            }
        }
    }
}
