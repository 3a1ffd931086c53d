/*
 * Handles clicks on the barrage easter-egg popup and its face-image overlay. The shared
 * BarrageEasterEggVM serves as both the state store and the DataContext. The popup buttons act on
 * EasterEggAction, while the face image acts on EasterEggSkipAction; for type "7" actions, the
 * popup's main button copies the first into the second. Each handler updates view-model state,
 * such as hiding the popup or image or running ActionSkipCmd, and then sends a click report built
 * from the action's ReportInfo plus the view model's Pid. The main button and the face image first
 * require login; without it they only open the login dialog and leave all popup state unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SharedLiveRoomPopupMsg;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Report;
using VelreNex.WelriVo;
using Zenterix.PropModule.Model.BarrageEasterEgg;
using Zenterix.PropModule.ViewModel;
using BelvaTra.Login;

namespace Zenterix.PropModule.Module.BarrageEasterEgg.UI
{
    public partial class BarrageEasterEggPopupCtrl
    {
        /// <summary>
        /// Taken from the singleton once in the constructor; the handlers still null-check it
        /// before use.
        /// </summary>
        private BarrageEasterEggVM vm;
        
        public BarrageEasterEggPopupCtrl()
        {
            this.InitializeComponent();
            this.vm = BarrageEasterEggVM.Instance;
            this.DataContext = this.vm;

        }

        private void PopupCloseBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.vm == null) return;
                // The popup closes before the action check, so it is hidden even when no action
                // exists to report. The close button passes true here, whereas the main button
                // passes false.
                this.vm.DoHidePopup(true);
                var action = this.vm.EasterEggAction;
                if (action == null) return;

                var tupList = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("area", "close"),
                    new Tuple<string, string>("type", action.ReportInfo.TypeNum),
                    new Tuple<string, string>("eggs_id", action.ReportInfo.EggsId),
                    new Tuple<string, string>("pid", vm.Pid.ToString()),
                };
                // Reported under the same event name as the main button; the "area" value of
                // "close" tells the two apart.
                WelriTo.ReportEventWithPropParam("click/easter-egg_popup", "", tupList, "", "");
                
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void PatTheFaceImgCloseBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.vm == null) return;
                // The image is hidden first, so it closes even when no skip action exists to
                // report.
                this.vm.bPatTheFaceImgShow = false;
                var action = this.vm.EasterEggSkipAction;
                if (action == null) return;
                var tupList = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("eggs_stage", action.ReportInfo.TypeNum),
                    new Tuple<string, string>("eggs_id", action.ReportInfo.EggsId),
                    new Tuple<string, string>("pid", vm.Pid.ToString()),
                };
                WelriTo.ReportEventWithPropParam("click/eggs_facepicture_close", "", tupList, "", "");
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void PopupHandleBtn_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without login, the click only opens the login dialog against the top window and
                // returns, so the popup stays open.
                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }
                
                if (this.vm == null) return; 
                
                var action = this.vm.EasterEggAction;
                if (action != null)
                {
                    // Storing the action as the skip action gives PatTheFaceImg_Clicked the
                    // urlItem it later navigates to.
                    if (action.sType == "7")
                    {
                        this.vm.EasterEggSkipAction = this.vm.EasterEggAction; // 画质皮肤：弹窗没有跳转，用户的点击会通过皮肤进行跳转。
                    }

                    // Runs for every action type, passing that action's type, URL and image.
                    this.vm.ActionSkipCmd(action.sType, action.sUrl, action.sImg);

                    var tupList = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("area", "button"),
                        new Tuple<string, string>("button_name", "EasterEggPopupClickBtn"),
                        new Tuple<string, string>("type", action.ReportInfo.TypeNum),
                        new Tuple<string, string>("eggs_id", action.ReportInfo.EggsId),
                        new Tuple<string, string>("pid", vm.Pid.ToString()),
                    };
                    WelriTo.ReportEventWithPropParam("click/easter-egg_popup", "", tupList, "", "");
                }

                // The popup-system report goes out whenever a popup id is set, even if there was
                // no action, and asks for the popup to be closed.
                if (!string.IsNullOrEmpty(this.vm.sCurPopupId))
                {
                    MsgService.PostMsg(new PopupClickReport()
                    {
                        sId = this.vm.sCurPopupId, 
                        eType = PopupType.kBarrageEgg, 
                        eAreaType = ClickAreaType.kButton, 
                        bClosePopup = true
                    });
                }
                
                this.vm.DoHidePopup(false);
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        private void PatTheFaceImg_Clicked(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }
                
                if (this.vm == null) return; 
                
                var action = this.vm.EasterEggSkipAction;
                if (action != null)
                {
                    // Without a urlItem, the click navigates nowhere but is still reported and
                    // still hides the image.
                    var urlItem = action.urlItem;
                    if (urlItem != null)
                    {
                        this.vm.ActionSkipCmd(urlItem.sType, urlItem.sUrl, "");
                    }
                    var tupList = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("eggs_stage", action.ReportInfo.TypeNum),
                        new Tuple<string, string>("eggs_id", action.ReportInfo.EggsId),
                        new Tuple<string, string>("pid", vm.Pid.ToString()),
                    };
                    
                    WelriTo.ReportEventWithPropParam("click/eggs_facepicture", "", tupList, "", "");
                }
                // Hidden after any navigation and report, and also when no skip action is set.
                this.vm.bPatTheFaceImgShow = false;
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }
    }
}
