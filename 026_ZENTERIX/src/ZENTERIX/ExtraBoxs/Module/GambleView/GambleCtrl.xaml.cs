/*
 * Shows a button bound to the shared GambleViewModel singleton. A click first records an analytics
 * event tagged with the current room. It then sends a logged-out user to the login flow. Otherwise
 * it closes the gamble window if it is showing, or opens it. GambleImpl creates one GambleCtrl on
 * first request and caches it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ExtraBoxs.Module.GambleView.Model;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Report;
using Zenterix.ExtraBoxs.Module.GambleView.ViewModel;


namespace Zenterix.ExtraBoxs.Module.GambleView
{
    public partial class GambleCtrl : UserControl
    {
        public GambleCtrl()
        {
            this.InitializeComponent();
            this.DataContext = GambleViewModel.Instance;
        }

        private void GambleBtn_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Default activity name, replaced by the button's content text when the sender is
                // a Button whose text is non-empty.
                string activityName = "玩种豆";
                Button gbBtn = sender as Button;
                bool isButton = gbBtn != null;
                if (isButton && !string.IsNullOrEmpty(gbBtn.Content.ToString()))
                {
                    activityName = gbBtn.Content.ToString();
                }
                var paramList = new System.Collections.Generic.List<Tuple<string, string>>
                {
                    new Tuple<string,string>("anchor_uid",GambleViewModel.Instance.lRoomPid.ToString()),
                    new Tuple<string, string>("game_id",GambleViewModel.Instance.iRoomGameId.ToString()),
                    new Tuple<string, string>("room_id",GambleViewModel.Instance.iRoomId.ToString()),
                    new Tuple<string,string>("activity_name",activityName),
                };
                // This report is sent before the login check, so clicks by logged-out users are
                // recorded too; the second event below is only sent once logged in.
                WelriTo.ReportEventWithPropParam("click/live_interactive", "点击互动通道入口", paramList, "直播间", "互动通道");

                if (!FXService.Instance.bLogined)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }
                WelriTo.ReportEvent("Click/Audience/LiveRoom/Quiz", "");

                // 直播窗口打开情况下，点击时还可能出现游戏窗口未关闭的情况，因此不能通过窗口先后出现的时机来Toggle，必须事先判断
                if (GambleViewModel.Instance.CheckGambleWndShowing())
                {
                    GambleViewModel.Instance.CloseGambleWnd();
                    return;
                }

                // Only a Button sender can open the window; any other sender can close it but
                // never open it.
                if (isButton)
                {
                    GambleViewModel.Instance.ShowGambleWnd();
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error(LogModule, ex.Message);
            }
        }


        // 唯一标记
        private const string LogModule = "ExtraBoxs.GambleView";
    }

    // 种豆模块实现类入口
    public class GambleImpl
    {
        public static GambleCtrl GambleInstance()
        {
            // The first call builds the control and later calls return that same instance.
            return _gambleCtrl ?? (_gambleCtrl = new GambleCtrl());
        }



        private static GambleCtrl _gambleCtrl;
    }
}
