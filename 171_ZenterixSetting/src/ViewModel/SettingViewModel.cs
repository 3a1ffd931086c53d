/*
 * Backs the settings menu as a single shared view model. The first call to Instance loads saved
 * settings from XML through XmlFunc, then registers message-bus handlers that answer minimize-mode
 * and close-mode queries and open the feedback dialog. Commands bound to the menu change fields of
 * the shared SettingItems object and call SaveAppConfig at once, or open windows and browser
 * pages, or post login requests and click events on the bus. Feedback submission posts over HTTP
 * on a pool thread, pulls fields out of the reply with GetArribute and shows a toast on the UI
 * thread through showResultToast.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.Login;
using Zenterix.Setting.LocalProtocol;
using Zenterix.Setting.Xml;
using Zenterix.Setting.Layout;
using MsgBus;
using AboutWindow = DaldeVio.TitleBar.Setting.Windows.AboutWindow;
using Zenterix.WatchFrame.FeedBack;

namespace Zenterix.Setting.ViewModel
{
    /// <summary>
    /// One instance serves the whole process; the constructor is private, so Instance is the only
    /// way to get it.
    /// </summary>
    internal class SettingViewModel : ViewModelBase
    {
        /// <summary>
        /// Created lazily by Instance under LockInstance; it stays set for the life of the process
        /// once created.
        /// </summary>
        private static SettingViewModel _instance = null;
        private static object LockInstance = new Object();

        /// <summary>
        /// Stays null until LoadAppConfig runs. SaveAppConfig writes nothing while it is null, and
        /// LoadAppConfig uses a non-null value to skip reloading.
        /// </summary>
        private XmlFunc xmlFunc = null;
        /// <summary>
        /// Read once when the instance is built, so later changes to NetImpl.Impl.loginProxy are
        /// not picked up here.
        /// </summary>
        private LoginProxy loginProxy = NetImpl.Impl.loginProxy;

        /// <summary>
        /// Starts as an empty instance so the bus handlers and commands have an object to use even
        /// when loading fails. It is replaced only when InitializeAppSetting returns true.
        /// </summary>
        private LocalSettingInfo _settingItems = new LocalSettingInfo();
        private bool _bShowEngine = false;      //是否安装过引擎
        private bool _bShowRedPoint = false;
        /// <summary>
        /// ReedbackCmd and OnlineServerCmd branch on which of these two values currentPage holds.
        /// </summary>
        private enum CmdPage
        {
            GoView = 0,//访问
            GoAnchor = 1,//访问
        }

        private CmdPage currentPage = CmdPage.GoView;//当前触发点击页，0.观众端、1.主播端
        private RelayCommand _aboutCmd;//关于
        private RelayCommand _policyCmd;//平台规则
        private RelayCommand _helpCmd;//帮助中心
        private RelayCommand _reedbackCmd;//意见反馈
        private RelayCommand _updateCmd;//更新
        private RelayCommand<object> _exitCmd;
        private RelayCommand<object> _minCmd;
        private RelayCommand<object> _AutoPlayVideoCmd;
        private RelayCommand<object> _AccompanyOrderWindowCmd;
        private RelayCommand<object> _startupCmd;//开机启动
        private RelayCommand _onlineServerCmd;//在线客服

        /// <summary>
        /// Lock object for ReqFeedBackHttp. The lambda parameters named obj elsewhere in this class
        /// are the bus message or command parameter, not this field.
        /// </summary>
        private object obj = new object();

        /// <summary>
        /// Double-checked locking. The outer check skips the lock once the instance exists. The
        /// inner check stops a second thread that waited on the lock from building another
        /// instance.
        /// </summary>
        public static SettingViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new SettingViewModel();
                    }
                }
            }
            return _instance;
        }

        //单例
        private SettingViewModel()
        {
            try
            {
                // HttpClientManager writes the feedback request in gb2312, which .NET Core only has
                // from the code pages provider.
                System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                // Settings are loaded before the handlers are registered, so a WinMinModeReq or
                // WinCloseModeReq that arrives right away already sees the loaded modes.
                LoadAppConfig();
                InitializeAction();
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Registers three bus handlers. RegisterFunc is used for the two request types whose reply
        /// goes back through the request's act callback. Register is used for ShowFeedBackWnd,
        /// which needs no reply.
        /// </summary>
        private void InitializeAction()
        {
            CommImpl.Impl.RegisterFunc(typeof(WinMinModeReq), obj =>
            {
                try
                {
                    WinMinModeReq req = obj as WinMinModeReq;
                    if (req == null)
                        return;
                    WinMinModeRsp rsp = new WinMinModeRsp();
                    // If SettingItems is null, the reply still goes out, carrying the response
                    // object's default MinMode.
                    if (SettingItems != null)
                    {
                        rsp.MinMode = SettingItems.MinShowMode;
                    }
                    // When the requester gave no callback, the reply is built but nobody receives
                    // it.
                    req.act?.Invoke(rsp);
                }
                catch (Exception e)
                {

                }
            });
            CommImpl.Impl.RegisterFunc(typeof(WinCloseModeReq), obj =>
            {
                try
                {
                    WinCloseModeReq req = obj as WinCloseModeReq;
                    if (req == null)
                        return;
                    WinCloseModeRsp rsp = new WinCloseModeRsp();
                    if (SettingItems != null)
                    {
                        rsp.CloseMode = SettingItems.CloseShowMode;
                    }
                    req.act?.Invoke(rsp);
                }
                catch (Exception e)
                {

                }
            });
            // ReedbackCmd posts this message. The handler opens the dialog itself, so any sender
            // on the bus can ask for it.
            CommImpl.Impl.Register(typeof(ShowFeedBackWnd), obj =>
            {
                try
                {
                    ShowFeedBackWnd cmd = obj as ShowFeedBackWnd;
                    if (cmd != null)
                    {
                        // Window creation must happen on the dispatcher thread.
                        // CheckBeginInvokeOnUI runs the action directly when already on that
                        // thread, or queues it there otherwise.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                FeedBackWnd wnd = new FeedBackWnd();
                                // The three ids are passed on only when at least one is non-zero.
                                // A message posted with all ids left at 0, as ReedbackCmd does,
                                // opens the dialog without the _initial call.
                                if (cmd.lPid != 0 || cmd.lTid != 0 || cmd.lSid != 0)
                                {
                                    wnd._initial(cmd.lPid, cmd.lTid, cmd.lSid);
                                }
                                wnd.Owner = Application.Current.MainWindow;
                                // Shown modally over the main window, so the queued action does
                                // not finish until the dialog closes.
                                wnd.ShowDialog();
                            }
                            catch (Exception exp)
                            {
                            }
                        });
                    }
                }
                catch (Exception exp)
                {
                }
            });
        }
        /// <summary>
        /// xmlFunc is assigned before InitializeAppSetting is called. A failed initialisation is
        /// therefore not retried by later calls, and SettingItems keeps its empty default.
        /// </summary>
        private void LoadAppConfig()
        {
            try
            {
                if (xmlFunc != null)
                    return;
                xmlFunc = new XmlFunc();
                if (xmlFunc.InitializeAppSetting())
                {
                    SettingItems = xmlFunc.SettingInfo;
                }
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Writes the whole settings object each time. Every command that changes a setting calls
        /// this right after the change, so the file reflects the latest single change.
        /// </summary>
        public void SaveAppConfig()
        {
            try
            {
                if (xmlFunc == null || SettingItems == null)
                    return;

                Wup.Jce.JceOutputStream writer = new Wup.Jce.JceOutputStream();
                SettingItems.WriteTo(writer);

                // The Jce output is binary, so it is Base64-encoded into text that XmlFunc can
                // store in the XML file.
                String SettingInfoStr = System.Convert.ToBase64String(writer.toByteArray());
                xmlFunc.SaveToXmlFile(SettingInfoStr);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Decides whether the update marker should show for a version string. Example: stored
        /// version A, target B, so B is stored, the clicked flag is cleared, the config is saved
        /// and true is returned. Later calls with B return true until bClickedRedPoint becomes
        /// true, then false. An empty target always returns false.
        /// </summary>
        private bool NeedToShowReadPoint(string targetVersion)
        {
            if (String.IsNullOrEmpty(targetVersion) || SettingItems == null)
                return false;
            else
            {
                //不存在更新版本号或者：前后请求的版本号不一致；相当于是new"新需求版本"；
                if (String.IsNullOrEmpty(SettingItems.sNextUpdateVersion) || targetVersion != SettingItems.sNextUpdateVersion)
                {
                    SettingItems.sNextUpdateVersion = targetVersion;
                    SettingItems.bClickedRedPoint = false;
                    SaveAppConfig();
                    return true;
                }
                else if (SettingItems.bClickedRedPoint)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Set by the view so the commands can close the menu popup. Every call uses ?.Invoke, so
        /// leaving it unset is harmless.
        /// </summary>
        public Action HidePopupAction { get; set; }
        #region MvvmCommand
        /// <summary>
        /// The popup is hidden before the modal About window opens, so it does not stay visible
        /// behind the dialog.
        /// </summary>
        public RelayCommand AboutCmd
        {
            get
            {
                return _aboutCmd ?? (_aboutCmd = new RelayCommand(() =>
                {
                    try
                    {
                        HidePopupAction?.Invoke();

                        AboutWindow wnd = new AboutWindow
                        {
                            Owner = Application.Current.MainWindow,
                        };
                        wnd.ShowDialog();
                    }
                    catch (Exception e)
                    {
                    }
                })); 
            }
        }
        /// <summary>
        /// The popup is hidden only after Process.Start returns. If starting the browser throws,
        /// the catch skips the hide and the popup stays open.
        /// </summary>
        public RelayCommand PolicyCmd
        {
            get
            {
                return _policyCmd ?? (_policyCmd = new RelayCommand(() =>
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo("https://blog.portal.example/regulation/index.html"));
                        HidePopupAction?.Invoke();
                    }
                    catch (Exception e)
                    {
                    }
                }));
            }
        }
        public RelayCommand HelpCmd
        {
            get
            {
                return _helpCmd ?? (_helpCmd = new RelayCommand(() =>
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo(@"https://help.portal.example/"));
                        HidePopupAction?.Invoke();
                    }
                    catch (Exception e)
                    {
                    }
                }));
            }
        }
        /// <summary>
        /// On the viewer page the feedback dialog always opens. On the other page a logged-out user
        /// gets a ReqLoginWnd post instead, and the early return leaves the popup open.
        /// </summary>
        public RelayCommand ReedbackCmd
        {
            get
            {
                return _reedbackCmd ?? (_reedbackCmd = new RelayCommand(() =>
                {
                    try
                    {
                        //请求登录
                        if (currentPage != CmdPage.GoView && !loginProxy.LoginArgs.bLogin)
                        {
                            ReqLoginWnd cmd = new ReqLoginWnd();
                            CommImpl.Impl.PostMessage(cmd);
                            return;
                        }
                        else
                        {
                            // Posted with its ids left at 0, so the ShowFeedBackWnd handler opens
                            // the dialog without calling _initial.
                            ShowFeedBackWnd cmd = new ShowFeedBackWnd();
                            CommImpl.Impl.PostMessage(cmd);
                        }
                        HidePopupAction?.Invoke();
                    }
                    catch (Exception e)
                    {
                    }
                }));
            }
        }
        /// <summary>
        /// Only closes the popup; the command triggers no other work.
        /// </summary>
        public RelayCommand UpdateCmd
        {
            get
            {
                return _updateCmd ?? (_updateCmd = new RelayCommand(() =>
                {
                    try
                    {
                        HidePopupAction?.Invoke();
                    }
                    catch (Exception e)
                    {
                    }
                }));
            }
        }
        /// <summary>
        /// The command parameter is read through ToString and Int32.Parse. For example, "1" sets
        /// CloseShowMode to 1 and saves it, and later WinCloseModeReq replies carry 1. A null or
        /// non-numeric parameter throws, so nothing is saved.
        /// </summary>
        public RelayCommand<object> ExitCmd
        {
            get
            {
                return _exitCmd ?? (_exitCmd = new RelayCommand<object>(obj =>
                {
                    try
                    {
                        int ShowMode = Int32.Parse(obj.ToString());
                        if (SettingItems != null)
                        {
                            SettingItems.CloseShowMode = ShowMode;
                            SaveAppConfig();
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }));
            }
        }
        /// <summary>
        /// Same flow as ExitCmd but for MinShowMode, which the WinMinModeReq handler reports back
        /// on the bus.
        /// </summary>
        public RelayCommand<object> MinCmd
        {
            get
            {
                return _minCmd ?? (_minCmd = new RelayCommand<object>(obj =>
                {
                    try
                    {
                        int ShowMode = Int32.Parse(obj.ToString());
                        if (SettingItems != null)
                        {
                            SettingItems.MinShowMode = ShowMode;
                            SaveAppConfig();
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// The parameter must parse with Boolean.TryParse, e.g. "True" or "false". Anything else,
        /// or null, leaves the setting untouched. The click event is posted only when autoplay is
        /// being switched off.
        /// </summary>
        public RelayCommand<object> AutoPlayVideoCmd
        {
            get
            {
                return _AutoPlayVideoCmd ?? (_AutoPlayVideoCmd = new RelayCommand<object>(obj =>
                {
                    try
                    {
                        if (obj == null)
                            return;
                        bool bAuto;
                        if (Boolean.TryParse(obj.ToString(), out bAuto))
                        {
                            // 点击关闭自动播放事件
                            if (!bAuto)
                            {
                                ClickEvent noticeFrontSpyC = new ClickEvent
                                {
                                    sEventKey = "Click/Audience/TopColumn/Setting/CloseAutoPlay"
                                };
                                CommImpl.Impl.PostMessage(noticeFrontSpyC);
                            }

                            if (SettingItems != null)
                            {
                                SettingItems.bHomePagePlayVideoOnStartUp = bAuto;
                                SaveAppConfig();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Same parsing as AutoPlayVideoCmd. Besides saving, it posts AcceptAccOrderWndNotice so
        /// other modules learn the new value; that notice is sent only when SettingItems exists.
        /// </summary>
        public RelayCommand<object> AccompanyOrderWindowCmd
        {
            get
            {
                return _AccompanyOrderWindowCmd ?? (_AccompanyOrderWindowCmd = new RelayCommand<object>(obj =>
                {
                    try
                    {
                        if (obj == null)
                            return;
                        bool bAccept;
                        if (Boolean.TryParse(obj.ToString(), out bAccept))
                        {
                            // 点击开启陪玩抢单弹窗
                            if (!bAccept)
                            {
                                ClickEvent noticeFrontSpyC = new ClickEvent
                                {
                                    sEventKey = "Click/Audience/TopColumn/Setting/CloseAccOrderWindow"
                                };
                                CommImpl.Impl.PostMessage(noticeFrontSpyC);
                            }

                            if (SettingItems != null)
                            {
                                SettingItems.bAcceptAccOrderWindow = bAccept;

                                // Posted before SaveAppConfig, so listeners hear the new value
                                // even if the save then fails.
                                AcceptAccOrderWndNotice notice = new AcceptAccOrderWndNotice();
                                notice.bAcceptAccOrderWndNotice = bAccept;
                                CommImpl.Impl.PostMessage(notice);

                                SaveAppConfig();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// True creates a shortcut in the user's Startup folder on a pool thread, so the command
        /// returns before the shortcut exists. False deletes it at once on the calling thread. A
        /// null parameter throws on ToString and nothing happens.
        /// </summary>
        public RelayCommand<object> StartupCmd
        {
            get
            {
                return _startupCmd ?? (_startupCmd = new RelayCommand<object>(obj =>
                {
                    try
                    {
                        bool bStartup;
                        if (Boolean.TryParse(obj.ToString(), out bStartup))
                        {
                            //是否设置开机启动
                            if (bStartup)
                            {
                                ThreadPool.QueueUserWorkItem((o) =>
                                {
                                    try
                                    {
                                        string startupPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup);
                                        string startupExeLink = string.Format("{0}\\StreamDesk.lnk", startupPath);
                                        // An existing shortcut is left as it is and is not
                                        // rewritten, even if its target now differs.
                                        if (File.Exists(startupExeLink))
                                            return;

                                        string ZenterixFilePath = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                                        string ZenterixExePath = Process.GetCurrentProcess().MainModule.FileName;

                                        // Taken before the paths below are switched to the parent
                                        // folder, so the icon always comes from the program's
                                        // own folder even though the shortcut targets the parent's
                                        // executable.
                                        string oldIconPath = ZenterixFilePath;

                                        // The shortcut points at Zenterix.exe in the parent
                                        // folder. For a program running from X\Y, the target is
                                        // X\Zenterix.exe and the working directory is X, while the
                                        // icon still comes from X\Y.
                                        string ZenterixFatherFilePath = System.IO.Directory.GetParent(ZenterixFilePath).FullName;
                                        string ZenterixFatherExePath = System.IO.Path.Combine(ZenterixFatherFilePath, "Zenterix.exe");

                                        // With no Zenterix.exe in the parent folder, no shortcut
                                        // is created and only a log message is posted.
                                        if (Directory.Exists(ZenterixFatherFilePath) && File.Exists(ZenterixFatherExePath))
                                        {
                                            ZenterixFilePath = ZenterixFatherFilePath;
                                            ZenterixExePath = ZenterixFatherExePath;

                                            // Uses the Windows Script Host COM object.
                                            // CreateShortcut returns an object for the given .lnk
                                            // path, and nothing is written to disk until Save.
                                            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShellClass();
                                            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(startupExeLink);

                                            shortcut.TargetPath = ZenterixExePath; //指向文件路径
                                            shortcut.WorkingDirectory = ZenterixFilePath;//程序的工作目录
                                            // In Windows Script Host, style 1 means the program
                                            // opens in a normal window.
                                            shortcut.WindowStyle = 1;
                                            shortcut.Description = "StreamDesk PC客户端";
                                            shortcut.IconLocation = string.Format("{0}\\shortcut_icon.ico", oldIconPath);
                                            // Launches started from this shortcut get "/auto" on
                                            // their command line.
                                            shortcut.Arguments = "/auto";
                                            shortcut.Save();
                                        }
                                        else
                                        {
                                            // 确定没有创建出陪玩用的快捷方式
                                            TafLog log = new TafLog("User Set Auto Start But Can No Find Zenterix.exe");
                                            CommImpl.Impl.PostMessage(log);
                                        }
                                    }
                                    catch (Exception e) { }
                                }, this);
                            }
                            else
                            {
                                // Builds the same StreamDesk.lnk path as the enable branch, here
                                // with Path.Combine.
                                string startupPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Startup);
                                string startupExeLink = System.IO.Path.Combine(startupPath, "StreamDesk.lnk");
                                if (File.Exists(startupExeLink))
                                    File.Delete(startupExeLink);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Returns silently when login data is unavailable and asks for login when not logged in.
        /// Otherwise it picks the support page for the current page and for test or live
        /// environment, posts a click event, and opens the link GetWebtokenUri builds from it.
        /// </summary>
        public RelayCommand OnlineServerCmd
        {
            get
            {
                return _onlineServerCmd ?? (_onlineServerCmd = new RelayCommand(() =>
                {
                    try
                    {
                        if (loginProxy == null || loginProxy.LoginArgs == null)
                            return;
                        if (!loginProxy.LoginArgs.bLogin)
                        {
                            ReqLoginWnd cmd = new ReqLoginWnd();
                            CommImpl.Impl.PostMessage(cmd);
                            return;
                        }

                        string url = "";
                        switch (currentPage)
                        {
                            case CmdPage.GoView:
                                if(NetImpl.Impl.IsTestEnviroment())
                                    url = "https://support-test.service.example/s/dist/tpl/serviceCenter.html#/home";
                                else
                                    url = "https://support.service.example/s/dist/tpl/serviceCenter.html#/home";
                                ClickEvent ewtG = new ClickEvent
                                {
                                    sEventKey = "Audience/TopColumn/Setting/AudienceCustomerService",
                                    sEventDes = "点击/观众端/顶部栏/设置/客服（观众侧）",
                                };
                                CommImpl.Impl.PostMessage(ewtG);
                                break;
                            case CmdPage.GoAnchor:
                                if (NetImpl.Impl.IsTestEnviroment())
                                    url = "https://support-test.service.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=3";
                                else
                                    url = "https://support.service.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=3";
                                ClickEvent ewt = new ClickEvent
                                {
                                    sEventKey = "Audience/TopColumn/Setting/AnchorCustomerService",
                                    sEventDes = "点击/观众端/顶部栏/设置/客服（主播侧）",
                                };
                                CommImpl.Impl.PostMessage(ewt);
                                break;
                        }

                        // The page is opened only when GetWebtokenUri returns a non-empty link.
                        string link = CenterInfo.Instance().GetWebtokenUri(url);
                        if (link.Length != 0)
                            Process.Start(link);

                    }
                    catch (Exception e)
                    {
                    }
                }));
            }
        }

        #endregion

        #region 公用属性
        /// <summary>
        /// Set raises PropertyChanged only when a different object is assigned. Commands that
        /// change fields inside the object raise no change notification for this property.
        /// </summary>
        public LocalSettingInfo SettingItems
        {
            get => _settingItems;
            set
            {
                Set(() => SettingItems, ref _settingItems, value);
            }
        }

        public bool bShowEngine
        {
            get => _bShowEngine;
            set
            {
                Set(() => bShowEngine, ref _bShowEngine, value);
            }
        }

        public bool bShowRedPoint
        {
            get => _bShowRedPoint;
            set
            {
                Set(() => bShowRedPoint, ref _bShowRedPoint, value);
            }
        }
        #endregion

        #region json转换
        /// <summary>
        /// Plain text scan rather than a JSON parser. Example for {"result":1,"fbId":"ab"}: with
        /// key result, the text after "result": becomes 1,fbId:ab} once quotes are removed, and the
        /// cut at the first comma gives "1". With key fbId, no comma is left, so the cut at } gives
        /// "ab".
        /// </summary>
        public static string GetArribute(string json, string key)
        {
            try
            {
                key = String.Format("\"{0}\":", key);
                // The key is matched with its quotes and colon, so a key name appearing only
                // inside a value is not matched.
                int startIndex = json.IndexOf(key);
                if (startIndex < 0)
                {
                    return "";
                }

                json = json.Substring(startIndex + key.Length);
                // Quotes are removed before searching for the end, so string values come back
                // unquoted. A value that itself contains a comma is cut at that comma.
                json = json.Replace("\"", "");
                startIndex = json.IndexOf(",");
                if (startIndex < 0)
                {
                    startIndex = json.IndexOf("}");
                }

                if (startIndex < 0)
                {
                    return "";
                }

                json = json.Substring(0, startIndex);
                return json;
            }
            catch
            {
                // A null json or any other exception gives the same empty string as a missing key.
                return "";
            }
        }
        #endregion
        #region 反馈信息回调
        /// <summary>
        /// Queues the POST with the url as the work item's state and returns at once. The lock
        /// covers only the queuing, not the request, so calls can still run in parallel.
        /// </summary>
        public void ReqFeedBackHttp(string url)
        {
            try
            {
                lock (obj)
                {
                    ThreadPool.QueueUserWorkItem((object state) =>
                    {
                        try
                        {
                            string Url = state as string;
                            // A null or empty url ends the work item without any request, toast or
                            // log.
                            if (!string.IsNullOrEmpty(Url))
                            {
                                string s = HttpClientManager.HttpPost(Url, "");
                                // Debugger.Log output is seen only when a debugger is attached.
                                System.Diagnostics.Debugger.Log(3, null, string.Format("[ZenterixLog] fbid: {0}", s));
                                string result = GetArribute(s, "result");
                                string fbId = GetArribute(s, "fbId");
                                string description = GetArribute(s, "description");
                                // A toast is shown for every reply, whatever the result value;
                                // showResultToast decides which text it carries.
                                showResultToast(result);
                                // The log upload is requested only for result "1" together with a
                                // non-empty fbId, and the fbId ties the uploaded log to this
                                // feedback.
                                if (result == "1" && !string.IsNullOrEmpty(fbId))
                                {
                                    // 通知上传日志
                                    UpLoadLogWithFeedBackIDReq upLogReq = new UpLoadLogWithFeedBackIDReq(fbId);
                                    CommImpl.Impl.PostMessage(upLogReq);
                                }
                                // Reports 0 when the login args hold no user id. The log line
                                // carries uid, fbId, result and description as extracted, so
                                // missing fields appear as empty.
                                long uid = 0;
                                if (loginProxy.LoginArgs.lUid != 0)
                                {
                                    uid = loginProxy.LoginArgs.lUid;
                                }
                                TafLog msg = new TafLog(string.Format("{0},uid={1},fbId={2},result={3},description={4}", "用户主动发送反馈结果",
                                     uid, fbId, result, description));
                                CommImpl.Impl.PostMessage(msg);
                            }
                        }
                        catch (Exception e)
                        {
                        }
                    }, url);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Only result "0" shows the failure text, which asks the user to check whether they
        /// submitted too often. An empty result, "1" or any other value shows the success text. The
        /// call is marshalled to the UI thread because it is invoked from the pool thread in
        /// ReqFeedBackHttp.
        /// </summary>
        private void showResultToast(string result)
        {
            try
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            ToastWnd toastWnd = new ToastWnd();
                            toastWnd.ShowToastWindow("提交反馈成功", "1");
                        }
                        else if (result == "0")
                        {
                            ToastWnd toastWnd = new ToastWnd();
                            toastWnd.ShowToastWindow("提交反馈失败\n请检查是否提交过于频繁", "0");
                        }
                        else if (result == "1")
                        {
                            ToastWnd toastWnd = new ToastWnd();
                            toastWnd.ShowToastWindow("提交反馈成功", "1");
                        }
                        else
                        {
                            ToastWnd toastWnd = new ToastWnd();
                            toastWnd.ShowToastWindow("提交反馈成功", "1");
                        }
                    }
                    catch (Exception e)
                    {

                    }
                });
            }
            catch (Exception e)
            {

            }
        }
        #endregion
    }
}
