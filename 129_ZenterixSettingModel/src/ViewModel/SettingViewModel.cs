/*
 * A single shared view model behind the settings popup. It holds the AppSetting loaded at
 * construction, flags for binding, and lazily built commands that open windows, launch web pages,
 * change settings and save them. The constructor also hooks AppSettingImpl callbacks, so other
 * code can read the close and minimize modes and ask for the feedback window. InitUpdateStatus
 * turns update info from MainUP into the red-point flag and records the seen version through
 * NeedToShowReadPoint. ReqFeedBackHttp posts feedback on the thread pool, parses the reply with
 * GetArribute and shows a toast on the UI thread. Almost every path swallows exceptions, so a
 * failure leaves state unchanged without any message.
 */
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Kit;
using BelvaTra.Tool;
using BelvaTra.UILibrary.Helper;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using Zenterix.SettingModel.Setting;
using Zenterix.Update;
using Zenterix.MsgBus;
using BelvaTra.Report;

namespace Zenterix.SettingModel.ViewModel
{
    /// <summary>
    /// SettingViewModel
    /// </summary>
    class SettingViewModel : ViewModelBase
    {
        /// <summary>
        /// SettingViewModel单例
        /// </summary>
        public static SettingViewModel Instance
        {
            // Lazy<T> with the default mode runs the private constructor once, on the first read
            // of Instance, even if several threads race.
            get { return lazy.Value; }
        }

        /// <summary>
        /// Most commands call this to close the popup. Leaving it null is allowed because every
        /// call uses ?.Invoke.
        /// </summary>
        public Action HidePopupAction { get; set; }

        /// <summary>
        /// Receives the raw bRedPoint from MainUP, not the filtered bShowRedPoint, so a listener
        /// can see true while the dot stays hidden.
        /// </summary>
        public Action<bool> UpdateRedPointStateChangedAction { get; set; }

        public AppSetting SettingItems
        {
            get { return _settingItems; }
            set
            {
                Set("SettingItems", ref _settingItems, value);
            }
        }

        public bool bShowEngine
        {
            get { return _bShowEngine; }
            set
            {
                Set("bShowEngine", ref _bShowEngine, value);
            }
        }

        public bool bShowRedPoint
        {
            get { return _bShowRedPoint; }
            set
            {
                Set("bShowRedPoint", ref _bShowRedPoint, value);
            }
        }

        public bool bStartUp
        {
            get { return _bStartUp; }
            set
            {
                Set("bStartUp", ref _bStartUp, value);
            }
        }
        enum CmdPage
        {
            GoView = 0,
            GoAnchor,
        }

        private bool _bShowEngine;
        private bool _bShowRedPoint;
        private bool _bStartUp;
        /// <summary>
        /// Nothing in this class assigns it, so it holds the default GoView (0).
        /// </summary>
        private CmdPage currentPage;
        /// <summary>
        /// Initialized here, so SettingItems is non-null unless something later assigns null; the
        /// null checks in the commands guard that case.
        /// </summary>
        private AppSetting _settingItems = new AppSetting();
        /// <summary>
        /// Lock object used only by ReqFeedBackHttp.
        /// </summary>
        private readonly object obj = new object();

        private SettingViewModel()
        {
            // If registering the provider throws, loading and hooking the callbacks are both
            // skipped and the object stays in its default state.
            try
            {
                // HttpClientManager writes the feedback request in gb2312, which .NET Core only has
                // from the code pages provider.
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                LoadAppConfig();//加载配置文件
                InitializeAction();//初始化
            }
            catch (Exception)
            {
                //捕获异常
            }
        }

        private void InitializeAction()
        {
            // These handlers are added in the constructor, which the Lazy runs once, so each
            // handler is attached a single time.
            AppSettingImpl.Instance.GetWinCloseModeAct += _getWinCloseModeAct;
            AppSettingImpl.Instance.GetWinMinModeAct += _getWinMinModeAct;

            AppSettingImpl.Instance.ShowFeedBackWndAct += _showFeedBackWndAct;

            // Reads the startup registration under the same name that StartupCmd passes to
            // SetStartUp, so the flag reflects the entry that command writes.
            bStartUp = BelvaTra.Tool.Impl.IsStartUp("星河极速版");

        }

        internal void InitUpdateStatus()
        {
            // If MainUP already holds update info it is used directly; otherwise a request is sent
            // and the same red-point rule runs in its callback. Example: bRedPoint true,
            // bRedPointForever false, target "2.1", stored version "2.0" gives a saved "2.1" and
            // shows the dot.
            if (MainUP.Instance.bExistUPInfo)
            {
                bool bRedPoint = MainUP.Instance.bNeedRedPoint;
                string sVersion = MainUP.Instance.sTargetVersion;
                bShowRedPoint = bRedPoint &&
                    (MainUP.Instance.bRedPointForever || NeedToShowReadPoint(sVersion));
                UpdateRedPointStateChangedAction?.Invoke(bRedPoint);
                // A silent-update download is started only on this cached path, not from the
                // request callback below.
                if (MainUP.Instance._bUpdateSilence)            //收到静默更新，主动下载
                {
                    MainUP.Instance.ExecUpdate(false);
                }
            }
            else
            {
                MainUP.Instance.ReqUpdateInfo((bool bRedPoint, string sVersion) =>
                    {         
                        bShowRedPoint = bRedPoint && 
                                                    (MainUP.Instance.bRedPointForever || NeedToShowReadPoint(sVersion));
                        UpdateRedPointStateChangedAction?.Invoke(bRedPoint);
                    }
                );
            }
        }

        private void _showFeedBackWndAct(long lPid, long lTid, long lSid)
        {
            // The work is posted to the UI thread, so this handler can be raised from any thread.
            // The dialog is modal and owned by the main window.
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    FeedBackWnd wnd = new FeedBackWnd();//显示反馈窗口
                    // When all three ids are zero, _initial is skipped and the window opens with
                    // no room context.
                    if (lPid != 0 || lTid != 0 || lSid != 0)
                    {
                        wnd._initial(lPid, lTid, lSid);
                    }
                    wnd.Owner = System.Windows.Application.Current.MainWindow;
                    wnd.ShowDialog();
                }
                catch (Exception)
                {
                    //捕获异常
                }
            });
        }

        /// <summary>
        /// Reads the setting at call time, so a change made through MinCmd is seen at once;
        /// _getWinCloseModeAct does the same with ExitCmd.
        /// </summary>
        private int _getWinMinModeAct()
        {
            return SettingItems.MinShowMode;
        }

        private int _getWinCloseModeAct()
        {
            return SettingItems.CloseShowMode;
        }

        /// <summary>
        /// A failed load is swallowed, leaving the defaults from new AppSetting() in place.
        /// </summary>
        private void LoadAppConfig()
        {
            try
            {
                SettingItems.Load();
            }
            catch (Exception)
            {
                //捕获异常
            }
        }

        /// <summary>
        /// Called after every setting change below. A failed save is silent, so the in-memory value
        /// and the stored file can differ.
        /// </summary>
        public void SaveAppConfig()
        {
            try
            {
                SettingItems.Save();
            }
            catch (Exception)
            {
                //捕获异常
            }
        }

        /// <summary>
        /// Returns false for a null or empty version. When the version is new, it records it,
        /// clears the clicked flag, saves, and returns true. For the same version it returns true
        /// until bClickedRedPoint is set. A call with a new version therefore writes the config
        /// file.
        /// </summary>
        private bool NeedToShowReadPoint(string targetVersion)
        {
            if (!string.IsNullOrEmpty(targetVersion) && SettingItems != null)
            {
                if (string.IsNullOrEmpty(SettingItems.sNextUpdateVersion)
                    || targetVersion != SettingItems.sNextUpdateVersion)
                {
                    SettingItems.sNextUpdateVersion = targetVersion;
                    SettingItems.bClickedRedPoint = false;
                    SaveAppConfig();
                    return true;
                }
                else //下次更新版本一样
                {
                    if (SettingItems.bClickedRedPoint)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 关于此应用命令
        /// </summary>
        public DelegateCommand AboutCmd
        {
            get
            {
                // The command is built on the first get and cached in its backing field. The popup
                // is hidden before ShowDialog, which blocks until the About window closes.
                return _aboutCmd ?? (_aboutCmd = new DelegateCommand(
                                 new Action<object>(o =>
                                 {
                                     try
                                     {
                                         HidePopupAction?.Invoke();
                                         AboutWindow aboutWindow = new AboutWindow();
                                         aboutWindow.Owner = Application.Current.MainWindow;
                                         aboutWindow.ShowDialog();
                                     }
                                     catch (Exception)
                                     {
                                         //捕获异常
                                     }
                                 })));
            }
        }

        /// <summary>
        /// 隐私政策命令
        /// </summary>
        public DelegateCommand PolicyCmd
        {
            get
            {
                // UseShellExecute = true lets the URL open in the default browser; on .NET Core
                // the default is false, and Process.Start would not open a URL. The popup hides
                // only if Start succeeds.
                return _policyCmd ??
                 (_policyCmd = new DelegateCommand(new Action<object>(o =>
                 {
                     try
                     {
                         Process.Start(new ProcessStartInfo("https://blog.example/regulation/index.html") { UseShellExecute = true });
                         HidePopupAction?.Invoke();
                     }
                     catch (Exception) { }
                 })));
            }
        }

        /// <summary>
        /// 帮助命令
        /// </summary>
        public DelegateCommand HelpCmd
        {
            get
            {
                // Follows the same pattern as PolicyCmd: open the page through the shell, then
                // hide the popup.
                return _helpCmd ??
                 (_helpCmd = new DelegateCommand(new Action<object>(o =>
                 {
                     try
                     {
                         Process.Start(new ProcessStartInfo("https://help.example/") { UseShellExecute = true });
                         HidePopupAction?.Invoke();
                     }
                     catch (Exception)
                     {
                         //捕获异常
                     }
                 })));
            }
        }

        /// <summary>
        /// 反馈命令
        /// </summary>
        public DelegateCommand FeedbackCmd
        {
            get
            {
                return _feedbackCmd ??
                 (_feedbackCmd = new DelegateCommand(new Action<object>(o =>
                 {
                     try
                     {
                         // Login is checked only when currentPage is not GoView. When it is needed
                         // and the user is not logged in, a login is started and the command
                         // returns without opening feedback or hiding the popup.
                         if (currentPage != CmdPage.GoView)
                         {
                             if (!CenterInfo.Instance.UserInfo.bLogined)
                             {
                                BelvaTra.Login.LoginService.Instance.Login(null);
                                return;
                             }
                         }
                         // Passes the current room ids; when they are all zero, the feedback
                         // window opens without room context.
                         _showFeedBackWndAct(CenterInfo.Instance.lRoomPid,
                             CenterInfo.Instance.lRoomTid, CenterInfo.Instance.lRoomSid);//无权操作直接请求反馈窗口
                       
                         HidePopupAction?.Invoke();
                     }
                     catch (Exception)
                     {
                         //捕获异常
                     }
                 })));
            }
        }

        /// <summary>
        /// 检查更新命令
        /// </summary>
        public DelegateCommand UpdateCmd
        {
            get
            {
                return _updateCmd ??
                 (_updateCmd = new DelegateCommand(new Action<object>(o => 
                   {
                       try
                       {
                           // The popup is hidden first, then MainUP shows the update UI.
                           HidePopupAction?.Invoke();
                           MainUP.Instance.ShowUpdate();
                       }
                       catch (Exception)
                       {
                           //捕获异常
                       }
                   })));
            }
        }

        /// <summary>
        /// 设置关闭窗口模式
        /// </summary>
        public DelegateCommand ExitCmd
        {
            get
            {
                return _exitCmd ??
                 (_exitCmd = new DelegateCommand(new Action<object>(o =>
                   {
                       try
                       {
                           // The parameter goes through ToString, so both "1" and a boxed 1 work.
                           // A null or non-numeric parameter throws inside the try and nothing
                           // changes. The stored value is what _getWinCloseModeAct returns.
                           int iValue = int.Parse(o.ToString());
                           if (SettingItems != null)
                           {
                               SettingItems.CloseShowMode = iValue;
                               SaveAppConfig();
                           }
                       }
                       catch (Exception)
                       {
                           //捕获异常
                       }
                   })));
            }
        }
        /// <summary>
        /// 设置最小化窗口模式
        /// </summary>
        public DelegateCommand MinCmd
        {
            get
            {
                return _minCmd ??
                 (_minCmd = new DelegateCommand(new Action<object>(o =>
                   {
                       try
                       {
                           // Same parsing as ExitCmd; the result becomes MinShowMode, which
                           // _getWinMinModeAct reads.
                           int iValue = int.Parse(o.ToString());
                           if (SettingItems != null)
                           {
                               SettingItems.MinShowMode = iValue;
                               SaveAppConfig();
                           }
                       }
                       catch (Exception)
                       {
                           //捕获异常
                       }
                   })));
            }
        }


        public DelegateCommand AutoPlayVideoCmd
        {
            get
            {
                return _AutoPlayVideoCmd ??
                 (_AutoPlayVideoCmd = new DelegateCommand(new Action<object>(o =>
                 {
                     try
                     {
                         if (o == null)
                         {
                             return;
                         }
                         // bool.Parse ignores case and surrounding whitespace, so "True" and
                         // "false" both parse. A report event is sent only when autoplay is turned
                         // off.
                         bool iValue = bool.Parse(o.ToString());
                         if (!iValue)
                         {
                             ReportProxy.WelritoEvent("Click/Audience/TopColumn/Setting/CloseAutoPlay", "");
                         }
                         if (SettingItems != null)
                         {
                             SettingItems.bHomePagePlayVideoOnStartUp = iValue;
                             SaveAppConfig();
                         }
                     }
                     catch (Exception)
                     {
                         //捕获异常
                     }
                 })));
            }
        }

        public DelegateCommand AccompanyOrderWindowCmd
        {
            get
            {
                return _AccompanyOrderWindowCmd ??
                 (_AccompanyOrderWindowCmd = new DelegateCommand(new Action<object>(o =>
                 {
                     try
                     {
                         if (o == null)
                         {
                             return;
                         }
                         // Same flow as AutoPlayVideoCmd. Turning the order window off reports an
                         // event, and either value is saved.
                         bool iValue = bool.Parse(o.ToString());
                         if (!iValue)
                         {
                             ReportProxy.WelritoEvent("Click/Audience/TopColumn/Setting/CloseAccOrderWindow", "");
                         }
                         if (SettingItems != null)
                         {
                             SettingItems.bAcceptAccOrderWindow = iValue;
                             SaveAppConfig();
                         }
                     }
                     catch (Exception)
                     {
                         //捕获异常
                     }
                 })));
            }
        }

        public DelegateCommand StartupCmd
        {
            get
            {
                return _startupCmd ??
                 (_startupCmd = new DelegateCommand(new Action<object>(o =>
                 {
                     // The parameter must be a boxed bool, such as a bound IsChecked value. This
                     // cast sits outside any try. The local bStartUp hides the property of the
                     // same name, which this command does not update.
                     bool bStartUp = (bool)o;
                     // The file checks and the startup registration run on the thread pool, so the
                     // UI thread is not blocked.
                     ThreadPool.QueueUserWorkItem(new WaitCallback(ob =>
                     {
                         try
                         {
                             string baseExePath = AppDomain.CurrentDomain.BaseDirectory;
                             if (Process.GetCurrentProcess().MainModule != null)
                             {
                                 string iconPath = baseExePath + "\\shortcut_icon.ico";
                                 // Because BaseDirectory ends with a separator, the first
                                 // GetParent only drops that separator. Example: "C:\App\mini\"
                                 // becomes "C:\App\mini", then "C:\App", so Zenterix.exe is looked
                                 // for one folder up.
                                 string parentPath = Directory.GetParent(baseExePath).FullName;
                                 parentPath = Directory.GetParent(parentPath).FullName;
                                 string sCheckPath = Path.Combine(parentPath, "Zenterix.exe");
                                 Logging.Impl.Info("Father Path => " + parentPath);
                                 Logging.Impl.Info("Start Check Path=>" + sCheckPath);
                                 // The startup entry is written only when Zenterix.exe is in that
                                 // parent folder. Otherwise nothing changes and no error is shown.
                                 // The icon path still points into the base folder.
                                 if (Directory.Exists(parentPath) && File.Exists(sCheckPath))
                                 {
                                     baseExePath = parentPath;
                                     BelvaTra.Tool.Impl.SetStartUp(baseExePath, "Zenterix.exe", "星河极速版", bStartUp, iconPath, "/auto",
                                         "星河直播PC Mini客户端");
                                 }
                             }
                         }
                         catch (Exception)
                         {
                             //捕获异常
                         }
                     }), this);
                 })));
            }
        }

        /// <summary>
        /// 联系客服命令
        /// </summary>
        public DelegateCommand OnlineServerCmd
        {
            get
            {
                return _onlineServerCmd ??
                 (_onlineServerCmd = new DelegateCommand(new Action<object>(o =>
                   {
                       try
                       {
                           // Unlike FeedbackCmd, this command always requires login.
                           if (!CenterInfo.Instance.UserInfo.bLogined)
                           {
                                BelvaTra.Login.LoginService.Instance.Login(null);
                                return;
                           }
                           string tokenURL = "";
                           // currentPage picks the service page's typeId (2 for GoView, 3 for
                           // GoAnchor) and the report event. The test or production host is chosen
                           // by the environment. The default case leaves tokenURL empty.
                           switch(currentPage)
                           {
                               case CmdPage.GoView:
                                   {
                                       tokenURL = Config.Impl.IsInTestEnvironment() ? 
                                            "https://kefu-test.service.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2" : 
                                            "https://kefu.service.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2";
                                       ReportProxy.WelritoEvent("Click/Audience/TopColumn/Setting/AudienceCustomerService", "点击/观众端/顶部栏/设置/客服（观众侧）");
                                   }
                                   break;
                               case CmdPage.GoAnchor:
                                   {
                                       tokenURL = Config.Impl.IsInTestEnvironment() ? 
                                            "https://kefu-test.service.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=3" : 
                                            "https://kefu.service.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=3";
                                       ReportProxy.WelritoEvent("Click/Audience/TopColumn/Setting/AnchorCustomerService", "点击/观众端/顶部栏/设置/客服（主播侧）");
                                   }
                                   break;
                               default:
                                    break;
                           }
                           // The page URL is turned into a token-bearing URL. An empty result
                           // stops the command before any browser opens.
                           string sUrl = BelvaTra.Login.LoginService.Instance.GetWebTokenUri(tokenURL);
                           if (sUrl.Length == 0)
                           {
                               return;
                           }
                           Process.Start(new ProcessStartInfo(sUrl) { UseShellExecute = true });
                       }
                       catch (Exception)
                       {
                           //捕获异常
                       }
                   })));
            }
        }

        /// <summary>
        /// 获取键值属性
        /// </summary>
        /// <param name="json"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetArribute(string json, string key)
        {
            try
            {
                // This is a plain text search, not JSON parsing. It matches only the quoted key
                // followed directly by a colon, strips every quote after it, and cuts at the next
                // comma or else the next brace. Example: {"result":1,"fbId":"ab"} with key fbId
                // gives "ab}", then "ab". A value containing a comma is cut short. A null json or
                // any exception returns "".
                key = string.Format("\"{0}\":", key);
                int start = json.IndexOf(key);
                if (start < 0)
                {
                    return "";
                }
                json = json.Substring(start + key.Length);
                json = json.Replace("\"", "");
                start = json.IndexOf(",");
                if (start < 0)
                {
                    start = json.IndexOf("}");
                }
                if (start < 0)
                {
                    return "";
                }
                return json.Substring(0, start);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 上传反馈服务器Http请求
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public void ReqFeedBackHttp(string url)
        {
            try
            {
                // The lock covers only queuing the work item. The HTTP posts themselves can run at
                // the same time.
                lock (obj)
                {
                    ThreadPool.QueueUserWorkItem(new WaitCallback(state =>
                    {
                        try
                        {
                            // The url argument arrives as the work item's state and is passed to
                            // HttpPost as the request data. A null or empty value does nothing and
                            // shows no toast.
                            var data = state as string;
                            if (!string.IsNullOrEmpty(data))
                            {
                                var fbid = HttpClientManager.HttpPost(data, "");//http请求处理
                                // Debugger.Log only writes output when a debugger is attached.
                                Debugger.Log(3, null, string.Format("[ZenterixLog] fbid: {0}", fbid));
                                string result = GetArribute(fbid, "result");//上传结果
                                var fbId = GetArribute(fbid, "fbId");//反馈Id
                                string des = GetArribute(fbid, "description");
                                // The toast is shown before the log upload. Logs are uploaded only
                                // when result is "1" and fbId is non-empty.
                                showResultToast(result);
                                if (result == "1" && !string.IsNullOrEmpty(fbId))
                                {
                                    BelvaTra.Log.Logging.Impl.UploadAllLog(fbId);
                                }
                                var uid = CenterInfo.Instance.UserInfo.lCurUid;
                                var content = String.Format("{0},uid={1},fbId={2},result={3},description={4}"
                                    , "用户主动发送反馈结果",
                                    uid,
                                    fbId, result, des);
                                Logging.Impl.Info(content);
                            }
                        }
                        catch (Exception)
                        {
                            //捕获异常
                        }
                    }), url);
                }
            }
            catch(Exception)
            {
                //捕获异常 
            }
        }
        /// <summary>
        /// 显示反馈结果toast
        /// </summary>
        /// <param name="result"></param>
        void showResultToast(string result)
        {
            try
            {
                // Only "0" shows the failure toast. An empty result, as GetArribute returns when
                // parsing fails, and any other value show the success toast.
                DispatcherHelper.InvokeOnUI(() =>
                {
                    try
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            var wnd = new ToastWnd();
                            wnd.ShowToastWindow("提交反馈成功", "1");
                        }
                        else if (result == "0")
                        {
                            var wnd = new ToastWnd();
                            wnd.ShowToastWindow("提交反馈失败\n请检查是否提交过于频繁", "0");
                        }
                        else if (result == "1")
                        {
                            var wnd = new ToastWnd();
                            wnd.ShowToastWindow("提交反馈成功", "1");
                        }
                        else
                        {
                            var wnd = new ToastWnd();
                            wnd.ShowToastWindow("提交反馈成功", "1");
                        }
                    }
                    catch (Exception)
                    {
                        //捕获异常
                    }
                });
            }
            catch(Exception)
            {
                //捕获异常 
            }
        }
        /// <summary>
        /// Static fields are initialized before Instance is first read, even though this field is
        /// declared at the end.
        /// </summary>
        private static readonly Lazy<SettingViewModel> lazy =
           new Lazy<SettingViewModel>(() => new SettingViewModel());
        /// <summary>
        /// Each command field stays null until its property is first read, and then holds that
        /// single DelegateCommand.
        /// </summary>
        private DelegateCommand _aboutCmd;
        private DelegateCommand _policyCmd;
        private DelegateCommand _helpCmd;
        private DelegateCommand _feedbackCmd;
        private DelegateCommand _updateCmd;
        private DelegateCommand _exitCmd;
        private DelegateCommand _minCmd;
        private DelegateCommand _AutoPlayVideoCmd;
        private DelegateCommand _AccompanyOrderWindowCmd;
        private DelegateCommand _startupCmd;
        private DelegateCommand _onlineServerCmd;
    }
}
