/*
 * A frameless feedback dialog that binds to the shared SettingViewModel instance. The caller
 * passes the failed room's ids through _initial, and the radio handler picks a problem category.
 * The send handler builds one query string from several sources: the login uid, the QQ box, the
 * typed description, the player type and version, the room game info and the app version. It hands
 * the full request address to the view model and closes the window. A second link asks the message
 * bus for a tokenized support page and opens it. Every handler swallows its exceptions.
 */
using System.Windows;
using Zenterix.Setting.ViewModel;
using Zenterix.MessageBus.Login;
using System.Windows.Input;
using Zenterix.MessageBus.CmdLogin;
using BelvaTra.Component.Player;
using System;
using Zenterix.MessageBus.CmdReport;
using System.Diagnostics;
using System.Windows.Controls;
using System.Reflection;
namespace Zenterix.Setting.Layout
{
    /// <summary>
    /// FeedBackWnd.xaml 的连接模式
    /// </summary>
    public partial class FeedBackWnd : Window
    {
        public long lPid { get; set; }    //失败的房间的ProducerId
        public long lTid { get; set; }    //失败的房间的TopSid
        public long lSid { get; set; }    //失败的房间的lSid
        /// <summary>
        /// Starts with the same label that problem10 sets, so a send with no category chosen still
        /// reports that category.
        /// </summary>
        private string Problem { get; set; } = "其他";
        private SettingViewModel vm = null;
        /// <summary>
        /// This is captured once when the window is created; its LoginArgs is read only at send
        /// time.
        /// </summary>
        LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;


        public FeedBackWnd()
        {
            vm = SettingViewModel.Instance() ;
            this.DataContext = vm;
            InitializeComponent();
        }

        void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch { }
        }

        /// <summary>
        /// Only lPid is used later, as anchorId; if it is never set or is zero, anchorId is sent
        /// empty.
        /// </summary>
        public void _initial(long _lPid, long _lTid, long _lSid)
        {
            try
            {
                lPid = _lPid;
                lTid = _lTid;
                lSid = _lSid;
            }
            catch { }
        }

        private void problem_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only ImageTextRadio senders are handled, and the category is chosen by the
                // control's Name alone; an unmatched name leaves Problem unchanged.
                Zenterix.Setting.Ui.ImageTextRadio chkButton = sender as Zenterix.Setting.Ui.ImageTextRadio;
                if (chkButton == null)
                    return;
                if (chkButton.Name == "problem1")
                {
                    Problem = "画面卡顿";
                }
                else if (chkButton.Name == "problem2")
                {
                    Problem = "声音和画面不同步";
                }
                else if (chkButton.Name == "problem3")
                {
                    Problem = "发送不了道具";
                }
                else if (chkButton.Name == "problem4")
                {
                    Problem = "花屏";
                }
                else if (chkButton.Name == "problem5")
                {
                    Problem = "产品建议";
                }
                else if (chkButton.Name == "problem6")
                {
                    Problem = "无限缓冲";
                }
                else if (chkButton.Name == "problem7")
                {
                    Problem = "有画面没声音";
                }
                else if (chkButton.Name == "problem8")
                {
                    Problem = "有声音没画面";
                }
                else if (chkButton.Name == "problem9")
                {
                    Problem = "黑屏";
                }
                else if (chkButton.Name == "problem10")
                {
                    Problem = "其他";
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
               
                long lUid = 0;
                if (loginProxy.LoginArgs.lUid != 0)
                {
                    lUid = loginProxy.LoginArgs.lUid;
                }
                string sUid = "";
                if (lUid != 0)
                {
                    // Uids longer than 12 digits are sent bare, while shorter ones get the id
                    // prefix; for example, 123456 with 789 in the QQ box gives id123456;QQ789.
                    if (lUid.ToString().Length > 12)
                    {
                        sUid += lUid;
                    }
                    else
                    {
                        sUid += "id"+lUid;    //为后台区分id和qq号做一个标识
                    }
                }
                // Without a login uid, this yields a value such as ;QQ789, which is not empty, so
                // the anonymous branch is skipped.
                if (this.QQText.Text != "")
                {
                    sUid += ";";
                    sUid += "QQ"+this.QQText.Text;     //为后台区分id和qq号做一个标识
                }
                // The anonymous uid is used only when neither a login uid nor QQ text was given.
                if (sUid == "")  //未登录不存在QQ
                {
                    sUid = "an:" + global::MsgBus.CenterInfo.Instance().lAnonymousLoginUid.ToString();
                }
                string sDetail = this.problemDesc.Text;
                if (string.IsNullOrEmpty(sDetail))
                {
                    // An empty description is sent as 1, so fbDetails is never empty.
                    sDetail = "1";
                }


                string sPlayerType = "null";
                // Indexes 0, 1 and 2 map to the three player names; any other index reports the
                // text null.
                switch (global::MsgBus.CenterInfo.Instance().iWatchRoomPlayerIndex)
                {
                    case 0:
                        sPlayerType = "speed";
                        break;
                    case 1:
                        sPlayerType = "vlc";
                        break;
                    case 2:
                        sPlayerType = "p2p";
                        break;
                    default:
                        break;
                }
                // For example, a description of abc with index 1 becomes "abc , player:vlc ver:"
                // followed by the latest player version.
                sDetail = string.Format("{0} , player:{1} ver:{2}", sDetail, sPlayerType,
                    PlayerHelper.Instance.GetLatestPlayerVersion());
               

                string strAnchorId = "";
                if (lPid != 0)
                {
                    strAnchorId = this.lPid.ToString();
                }
                global::MsgBus.CenterInfo centerInfo = global::MsgBus.CenterInfo.Instance();
                // Game id 5 and source type 2 give gameid:5:2.
                string sSSID = String.Format("gameid:{0}:{1}", centerInfo.iRoomGameID, centerInfo.iRoomSourceType);
                string sAppVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
                // Only fbDetails and uid are escaped, since they carry free text and the ;
                // separator; deviceType is fixed at 9.
                string strPara = String.Format("fbType={0}&fbDetails={1}&uid={2}&appVersion={3}&deviceType=9&anchorId={4}&ssid={5}",
                    Problem,Uri.EscapeDataString(sDetail),Uri.EscapeDataString(sUid),sAppVersion,strAnchorId,sSSID);
                string sReqHttp = String.Format("http://feedback.example/addFeedBack?{0}",strPara);
                // The window closes right after this, whether or not vm is set.
                vm?.ReqFeedBackHttp(sReqHttp);
                Close();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                // The button-state check guards DragMove, which throws unless the left button is
                // down; the catch covers any other case.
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

        //调起客服
        private void OnlineServiceTB_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string url = "";
                // The environment check only switches between the test and live page addresses.
                WebTokenUrlReq req = new WebTokenUrlReq
                {
                    BaseUrl = Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment() ?
                        "https://support-test.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2" :
                        "https://support.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2"
                };
                // url is opened only if this handler has set it by the time SendMessage returns;
                // otherwise nothing is opened.
                req.act += (obj) =>
                {
                    if(obj != null)
                    {
                        WebTokenUrlRsp rspobj = obj as WebTokenUrlRsp;
                        if (rspobj != null)
                        {
                            url = rspobj.WebTokenUrl;
                        }
                    }
                };
                Zenterix.MessageBus.CommImpl.Impl.SendMessage(req);
                // The click event is posted whether or not a url was obtained.
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent()
                {
                    sEventKey = "Audience/LiveRoom/Feedback/CustomerService",
                    sEventDes = "点击/观众端/直播间/反馈/在线客服"
                });
                if (url.Length > 0)
                {
                    // Process.Start with an address opens it in the system's default handler.
                    Process.Start(url);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
