/*
 * Feedback dialog that collects a problem category, a description and an optional QQ number,
 * builds a feedback query URL and hands it to the shared SettingViewModel for sending. Callers set
 * the anchor id, game id and source type through _initial, and may set sPlayerVer and
 * iPlayerIndex, before the user presses send. These values only shape the request text. The other
 * handlers open support links in the shell, post an update check to the message bus and report
 * click events. Every handler swallows its exceptions.
 */
using BelvaTra;
using BelvaTra.Management;
using BelvaTra.UI;
using TorbeRen.MainFrame.UI;
using VelreNex;
using SolvoVo = VelreNex.SolvoVo;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelvaTra.Report;
using Window = System.Windows.Window;
using BelvaTra.Log;
using TorbeRen.MainFrame.ViewModel;
using BelvaTra.Login;

namespace TorbeRen.MainFrame.Module.Setting
{
    public partial class FeedbackWindow
    {
        /// <summary>
        /// Used as fbType when no category radio is checked.
        /// </summary>
        private string Problem { get; set; } = "其他";

        public long lPid { get; set; } = 0;
        public int iGameId { get; set; } = 0;
        public int iSourceType { get; set; } = 0;
        public string sPlayerVer = "";
        /// <summary>
        /// -1 matches no player case, so the report names the player as "null".
        /// </summary>
        public int iPlayerIndex = -1;

        public FeedbackWindow()
        {
            // Set before InitializeComponent so bindings in the XAML find the view model when the
            // tree is built.
            DataContext = SettingViewModel.Instance;
            InitializeComponent();

            UseLayoutRounding = true;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only stores the values; they are read when send is pressed, so this must run before
        /// that.
        /// </summary>
        public void _initial(long _lPid, int gameId, int sourceType)
        {
            try
            {
                lPid = _lPid;

                iGameId = gameId;

                iSourceType = sourceType;
            }
            catch
            {

            }
        }

        private void problem_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only ImageTextRadio senders are handled; anything else is ignored.
                if (!(sender is ImageTextRadio item))
                {
                    return;
                }

                // Matches on the control's Name; an unknown name leaves the previous category in
                // place.
                switch (item.Name)
                {
                    case "problem1":
                        Problem = "画面卡顿";
                        break;
                    case "problem2":
                        Problem = "声音和画面不同步";
                        break;
                    case "problem3":
                        Problem = "发送不了道具";
                        break;
                    case "problem4":
                        Problem = "花屏";
                        break;
                    case "problem5":
                        Problem = "产品建议";
                        break;
                    case "problem6":
                        Problem = "无限缓冲";
                        break;
                    case "problem7":
                        Problem = "有画面没声音";
                        break;
                    case "problem8":
                        Problem = "有声音没画面";
                        break;
                    case "problem9":
                        Problem = "黑屏";
                        break;
                    case "problem10":
                        Problem = "开播问题";
                        break;
                    case "problem11":
                        Problem = "其他";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {

            }
        }

        private void SendBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //uid
                var uid = FXService.Instance.lUid;
                string sUid = "";
                // A zero uid contributes nothing to the identity string.
                if (0 != uid)
                {
                    // Ids longer than 12 digits are written bare, shorter ones get an "id" prefix,
                    // e.g. 12345 becomes "id12345".
                    if (uid.ToString().Length > 12)
                    {
                        sUid += uid.ToString();
                    }
                    else
                    {
                        sUid = sUid + "id" + uid.ToString();
                    }
                }
				
				//QQ
				if (QQText.Text != "")
                {
                    // The separator is added even when there is no uid, giving ";QQ123" for QQ 123
                    // alone.
                    sUid += ";";
                    sUid = sUid + "QQ" + QQText.Text;
                }
                // "0" marks a report with neither uid nor QQ.
                if (sUid == "")
                {
                    sUid = "0";
                }

                //details
                string sFeedbachText = problemDesc.Text;

                // An empty description is sent as "1".
                if (String.IsNullOrEmpty(sFeedbachText))
                {
                    sFeedbachText = "1";
                }

                string sFeedValue = "null";

                // Index 0, 1 and 2 map to p2p, speed2 and vlc; any other index keeps "null".
                switch (iPlayerIndex)
                {
                    case 0:
                        sFeedValue = "p2p";
                        break;
                    case 1:
                        sFeedValue = "speed2";
                        break;
                    case 2:
                        sFeedValue = "vlc";
                        break;
                    default:
                        break;
                }

                // With description "lag" and index 2 the text starts "lag , player:vlc ver:"
                // followed by the version and machine details.
                sFeedbachText = String.Format(
                    "{0} , player:{1} ver:{2} OS:{3} CPU:{4} GPU:{5} M:{6} MID:{7}",
                    sFeedbachText,
                    sFeedValue,
                    sPlayerVer,
                    Utils.GetOsVersion(),
                    Utils.GetCpuName(),
                    Utils.GetGraphicsCard(),
                    Utils.GetPhysicalMemory(),
                    Utils.GetMachineId()                    
                    );

                // A zero anchor id is sent as an empty anchorId value.
                string sPid = "";
                if(lPid != 0)
                {
                    sPid = lPid.ToString();
                }

                // Game id 2135 and source type 1 give "gameid:2135:1".
                string sSSID = String.Format("gameid:{0}:{1}", iGameId, iSourceType);

                string sAppVersion = FXService.Instance.ExeVersion;

                // The description and uid/QQ values are URL encoded; the other values are joined
                // into the query as they are.
                string sMsgData =
                    "fbType=" + Problem + "&" +
                    "fbDetails=" + Uri.EscapeDataString(sFeedbachText) + "&" +
                    "uid=" + Uri.EscapeDataString(sUid) + "&" +
                    "appVersion=" + sAppVersion + "&" +
                    "deviceType=9&appId=200&" +
                    "anchorId=" + sPid + "&ssid=" + sSSID + "";
                string url = "http://feedback.example/addFeedBack?" + sMsgData;
                LogUtils.Log("MainFrame", sFeedbachText, 2);
                // The null-conditional skips sending if there is no view model. The raw
                // description is passed here, not the extended text, and the window closes without
                // waiting for the request.
                SettingViewModel.Instance?.ReqFeedBackHttp(url, Problem, problemDesc.Text);
                Close();
            }
            catch (Exception )
            {
                ;
            }
        }

        /// <summary>
        /// Lets the window be dragged from any point. DragMove throws if the left button is not
        /// down, hence the state check.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {

            }
        }

        private void OnlineServiceTB_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string url = "https://support.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2";
                // The development environment switches to the test support host.
                if (FXService.Instance.bDevEnv)
                {
                    url = "https://support-test.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2";
                }
                url = LoginService.Instance.GetWebTokenUri(url);
                // The browser is opened only when the token URI is non-empty.
                if (url.Length != 0)
                {
                    // UseShellExecute is needed for the shell to open a URL in the default
                    // browser.
                    Process.Start(new ProcessStartInfo() { FileName = url, UseShellExecute = true });
                }
                WelriTo.ReportEvent("Click/Audience/LiveRoom/Feedback/CustomerService", "点击/观众端/直播间/反馈/在线客服");
            }
            catch (Exception)
            {
            }
        }

        private void onAddQQGroupClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                string url = "https://qm.qq.com/cgi-bin/qm/qr?k=YOUR_GROUP_KEY&authKey=YOUR_AUTH_KEY&noverify=0";
                Process.Start(new ProcessStartInfo() { FileName = url, UseShellExecute = true });
                WelriTo.ReportEvent("usr/click/addqqgroup/feedback", "");
            }
            catch
            {

            }
        }

        private void CheckUpdate_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The update request is posted to the message bus with "pc_exe" as the product
                // name rather than handled here.
                var _msg = new SolvoVo.EnterUpdate { sProName = "pc_exe" };
                MainMsgBus.Instance.PostMsg(_msg);
                WelriTo.ReportEvent("usr/click/checkupdate/feedback", "");
            }
            catch
            {

            }


        }
    }
}
