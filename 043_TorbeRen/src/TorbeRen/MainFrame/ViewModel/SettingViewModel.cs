/*
 * A single settings view model backs the settings menu. When first created, it loads an AppSetting
 * object from app_config.json. It exposes commands for the about, policy, help, feedback, update,
 * customer-service and startup actions. It writes the settings back to JSON whenever the close,
 * minimize or order-window choice changes, and again when the application exits. Feedback takes
 * two steps: ShowFeedBackWnd opens the dialog on the UI thread, and ReqFeedBackHttp posts the
 * request on a pool thread, reads the reply with GetArribute, shows a toast through
 * showResultToast and, on success, uploads the log. Most command bodies and methods catch and
 * discard their exceptions, so a failure leaves only what had already run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Tool;
using BelvaTra.UI;
using BelvaTra.Login;
using TorbeRen.MainFrame.Module.Setting;
using TorbeRen.MainFrame.ViewModel;
using VelreNex.SolvoVo;
using Wup.Jce;

namespace TorbeRen.MainFrame.ViewModel
{
    class SettingViewModel : ViewModelBase
    {
        /// <summary>
        /// Player version and index are only handed to the feedback dialog in ShowFeedBackWnd; -1
        /// is the index value when nothing has set it.
        /// </summary>
        public string sPlayerVersion = "";
        public int iPlayerIndex = -1;
        private bool _bShowEngine;
        private bool _bShowRedPoint;
        private bool _bShowUnion = true;
        public bool bShowPlayWith
        {
            get { return _bShowPlayWith; }
            set { Set(nameof(bShowPlayWith), ref _bShowPlayWith, value); }
        }

        private bool _bShowPlayWith;

        public string playWithText
        {
            get { return _playWithText; }
            set { Set(nameof(playWithText), ref _playWithText, value); }
        }

        private string _playWithText = "陪玩";

        public bool bShowEngine
        {
            get { return _bShowEngine; }
            set { Set(nameof(bShowEngine), ref _bShowEngine, value); }
        }

        public bool bShowRedPoint
        {
            get { return _bShowRedPoint; }
            set { Set(nameof(bShowRedPoint), ref _bShowRedPoint, value); }
        }

        public bool bShowUnion
        {
            get { return _bShowUnion; }
            set { Set(nameof(bShowUnion), ref _bShowUnion, value); }
        }

        /// <summary>
        /// The private constructor and the static Lazy make Instance the only way to get one.
        /// Lazy&lt;T&gt; built from a factory initialises in a thread-safe way, so concurrent first
        /// reads still build a single instance.
        /// </summary>
        public static SettingViewModel Instance => Lazy.Value;
        public MainVM mainVM => MainVM.Instance;

        /// <summary>
        /// This is called before opening dialogs and after launching web pages so the menu closes;
        /// when it is null, the call is skipped.
        /// </summary>
        public Action HidePopupAction { get; set; }

        public Action<bool> UpdateRedPointStateChangedAction { get; set; }
        
        /// <summary>
        /// FeedbackCmd passes this to ShowFeedBackWnd; the default 0 opens the dialog without
        /// calling its _initial.
        /// </summary>
        public long RoomPid { get; set; }

        /// <summary>
        /// LoadAppConfig replaces this object as a whole. Commands mutate the current object and
        /// then call SaveAppConfig, which serialises whatever object is here at that moment.
        /// </summary>
        public AppSetting SettingItems
        {
            get => _settingItems;
            set => Set(nameof(SettingItems), ref _settingItems, value);
        }

        private AppSetting _settingItems = new AppSetting();

        public bool bStartUp
        {
            get => _bStartUp;
            set => Set(nameof(bStartUp), ref _bStartUp, value);
        }

        private bool _bStartUp;

        public DelegateCommand AboutCmd
        {
            get
            {
                return _aboutCmd ?? (_aboutCmd = new DelegateCommand(o =>
                {
                    try
                    {
                        // The popup is hidden before the modal dialog opens; ShowDialog blocks
                        // this command until the dialog closes.
                        HidePopupAction?.Invoke();
                        new MainFrame.Module.Setting.AboutWindow()
                        {
                            Owner = FXService.Instance.GetTopWnd()
                        }.ShowDialog();
                    }
                    catch (Exception e)
                    {
                    }
                }));
            }
        }

        public DelegateCommand PolicyCmd
        {
            get
            {
                return _policyCmd ??= new DelegateCommand(o =>
                {
                    try
                    {
                        // UseShellExecute must be true for a URL to open through the shell on .NET
                        // Core, where it defaults to false. The popup is hidden only after the
                        // launch succeeds, so if Process.Start throws, the popup stays open.
                        Process.Start(new ProcessStartInfo
                        {
                            FileName = "https://blog.portal.example/regulation/index.html",
                            UseShellExecute = true
                        });
                        HidePopupAction?.Invoke(); 
                    }
                    catch (Exception e)
                    {
                    }
                });
            }
        }

        public DelegateCommand HelpCmd
        {
            get
            {
                return _helpCmd ??= new DelegateCommand(o =>
                {
                    try
                    {
                        Process.Start(new ProcessStartInfo
                        {
                            FileName = "https://help.portal.example/",
                            UseShellExecute = true
                        });
                        HidePopupAction?.Invoke(); 
                    }
                    catch (Exception e)
                    {
                    }
                });
            }
        }

        public DelegateCommand FeedbackCmd
        {
            get
            {
                return _feedbackCmd ??= new DelegateCommand(o =>
                {
                    try
                    {
                        // RoomPid is read when the command runs, so it must be set before the user
                        // clicks.
                        ShowFeedBackWnd(RoomPid);
                    }
                    catch (Exception e)
                    {
                    }
                });
            }
        }


        public void ShowFeedBackWnd(long lPid,int gameId = 0,int sourceType = 0)
        {
            // The dialog is created inside Helper.InvokeOnUIAsync. With lPid 0, _initial is not
            // called, so gameId and sourceType are ignored.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    HidePopupAction?.Invoke();
                    var feed = new MainFrame.Module.Setting.FeedbackWindow();
                    if (lPid != 0)
                    {
                        feed._initial(lPid, gameId,sourceType);
                    }

                    feed.iPlayerIndex=iPlayerIndex;
                    feed.sPlayerVer = sPlayerVersion;
                    
                    feed.Owner = FXService.Instance.GetTopWnd();
                    feed.ShowDialog();
                }
                catch (Exception e)
                {
                }
            });
        }

        public DelegateCommand UpdateCmd
        {
            get
            {
                return _updateCmd ??= new DelegateCommand(o =>
                {
                    try
                    {
                        HidePopupAction?.Invoke();
                        // The update is not started here; an EnterUpdate message is posted on
                        // MainMsgBus for whatever handles it.
                        EnterUpdate cmd = new EnterUpdate
                        {
                            sProName = "huyapcmini_pc",
                        };
                        MainMsgBus.Instance.PostMsg(cmd);
                    }
                    catch (Exception e)
                    {
                    }
                });
            }
        }

        public DelegateCommand ExitCmd
        {
            get
            {
                return _exitCmd ??= new DelegateCommand(o =>
                {
                    try
                    {
                        // The command parameter is parsed as an int and stored without a range
                        // check. A null parameter or non-numeric text throws and is swallowed,
                        // leaving both the setting and the file unchanged.
                        var act = int.Parse(o.ToString() ?? string.Empty);
                        if (SettingItems != null)
                        {
                            SettingItems.CloseShowMode = act;
                            SaveAppConfig();
                        }
                    }
                    catch (Exception e)
                    {
                    }
                });
            }
        }

        public DelegateCommand MinCmd
        {
            get
            {
                return _minCmd ??= new DelegateCommand(o =>
                {
                    try
                    {
                        var act = int.Parse(o.ToString() ?? string.Empty);
                        // Parsing works as in ExitCmd; nothing is saved when SettingItems is null.
                        if (SettingItems == null) return;
                        SettingItems.MinShowMode = act;
                        SaveAppConfig();
                    }
                    catch (Exception e)
                    {
                    }
                });
            }
        }

        public DelegateCommand AutoPlayVideoCmd
        {
            get
            {
                return _AutoPlayVideoCmd ??= new DelegateCommand(obj =>
                {
                });
            }
        }

        public bool bAutoPlay {
            get => _bAutoPlay;
            set => Set(nameof(bAutoPlay), ref _bAutoPlay, value);
        }
        private bool _bAutoPlay = true;
        /// <summary>
        /// Lock object used by ReqFeedBackHttp.
        /// </summary>
        private readonly object obj = new object();
        public DelegateCommand AccompanyOrderWindowCmd
        {
            get
            {
                return _AccompanyOrderWindowCmd ??= new DelegateCommand(o =>
                {
                    try
                    {
                        // A null parameter is ignored. Otherwise bool.Parse accepts true/false in
                        // any letter case, and any other text throws and is swallowed.
                        if (o == null)
                        {
                            return;
                        }

                        bool acceptAccOrder = bool.Parse(o.ToString() ?? "true");
                        // Only turning the prompt off reports an event; turning it on does not.
                        if (!acceptAccOrder)
                        {
                            WelriTo.ReportEvent("Click/Audience/TopColumn/Setting/CloseAccOrderWindow", "");
                        }
                        if (SettingItems != null)
                        {
                            SettingItems.AcceptAccOrderWindow = acceptAccOrder;
                            SaveAppConfig();
                            // The setting is saved before the bound flag changes, and neither
                            // changes when SettingItems is null.
                            bAccompanyOrderWindowCmd = acceptAccOrder;
                        }
                    }
                    catch (Exception e)
                    {
                    }
                });
            }
        }

        /// <summary>
        /// This flag mirrors SettingItems.AcceptAccOrderWindow for binding; LoadAppConfig and
        /// AccompanyOrderWindowCmd keep the two in step.
        /// </summary>
        public bool bAccompanyOrderWindowCmd
        {
            get => _bAccompanyOrderWindowCmd;
            set => Set(nameof(bAccompanyOrderWindowCmd), ref _bAccompanyOrderWindowCmd, value);
        }

        private bool _bAccompanyOrderWindowCmd = true;

        public DelegateCommand StartupCmd
        {
            get
            {
                return _startupCmd ?? (_startupCmd = new DelegateCommand(o =>
                    {
                        // The work runs on a pool thread so it does not block the UI. bStartUp is
                        // read when the task runs, so the bound toggle must already hold the new
                        // value.
                        Task.Run(() =>
                        {
                            try
                            {
                                var execDir = AppDomain.CurrentDomain.BaseDirectory;

                                if (Process.GetCurrentProcess().MainModule != null)
                                {
                                    // The icon path is taken from the base directory itself, one
                                    // level below the folder searched for the executable.
                                    var iconPath = $"{execDir}shortcut_icon.ico";
                                    // BaseDirectory ends with a separator, and Directory.GetParent
                                    // on such a path returns that directory itself, so .Parent
                                    // goes one level up. Example: base C:\App\bin\ gives
                                    // C:\App\bin, then C:\App, and the executable is looked for
                                    // directly in C:\App. A null Parent throws and is swallowed.
                                    var path = Directory.GetParent(execDir).Parent.FullName;
                                    var exeFilePath = Path.Combine(path, "zenterix.exe");
                                    LogUtils.Log("MainFrame", $"Exe Path=>{exeFilePath}", 2);
                                    // Startup is changed only when both that folder and the
                                    // executable exist; otherwise the command does nothing beyond
                                    // the log line.
                                    if (Directory.Exists(path) && File.Exists(exeFilePath))
                                    {
                                        Impl.SetStartUp(path, "zenterix.exe", "虎牙极速版",
                                            bStartUp, iconPath, "/auto", "虎牙直播PC客户端");
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                            }
                        });
                    })
                );
            }
        }

        public DelegateCommand OnlineServerCmd
        {
            get
            {
                return _onlineServerCmd ??= new DelegateCommand(o =>
                {
                    try
                    {
                        string url = "";
                        // bDevEnv picks the test or production support page; both carry the same
                        // query.
                        if (FXService.Instance.bDevEnv)
                        {
                            url = "https://support-test.portal.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2";
                        }
                        else
                        {
                            url = "https://support.portal.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2";
                        }

                        WelriTo.ReportEvent("Click/Audience/TopColumn/Setting/AudienceCustomerService", "点击/观众端/顶部栏/设置/客服（观众侧）");
                        string target = url;
                        // When the user is logged in, the URL is passed through GetWebTokenUri and
                        // the returned URI is opened instead. An empty result opens nothing,
                        // though the click event has already been reported.
                        if (FXService.Instance.bLogined)
                        {
                            target = LoginService.Instance.GetWebTokenUri(url);
                        }

                        if (target.Length != 0)
                        {
                            Process.Start(new ProcessStartInfo
                            {
                                FileName = target,
                                UseShellExecute = true
                            });
                        }
                    }
                    catch (Exception e)
                    {
                    }
                });
            }
        }

        private static readonly Lazy<SettingViewModel> Lazy = new Lazy<SettingViewModel>(() => new SettingViewModel());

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

        /// <summary>
        /// Order matters: the file is loaded before InitializeAction, and the exit hook is attached
        /// last, so an exception from InitializeAction leaves the hook unattached. LoadAppConfig
        /// catches its own errors, so a bad file still lets the rest run.
        /// </summary>
        private SettingViewModel()
        {
            try
            {
                LoadAppConfig();
                InitializeAction();
                FXService.Instance.ActAppExit += () => { SaveAppConfig(); };
            }
            catch (Exception e)
            {
            }
        }

        private void InitializeAction()
        {
            // The startup flag is read back through Impl rather than from app_config.json, so the
            // toggle reflects the current registration.
            bStartUp = Impl.IsStartUp("虎牙极速版");
        }

        public int GetWinMinModeAct()
        {
            return SettingItems.MinShowMode;
        }

        public int GetWinCloseModeAct()
        {
            return SettingItems.CloseShowMode;
        }

        /// <summary>
        /// 加载app_config.json
        /// </summary>
        private void LoadAppConfig()
        {
            try
            {
                // The file name is appended with no separator, so this relies on AppConfigPath
                // ending in one; SaveAppConfig inserts a backslash itself. A missing file or empty
                // content keeps the defaults from AppSetting's initialisers.
                var cfgPath = FXService.Instance.AppConfigPath + "app_config.json";
                if (File.Exists(cfgPath))
                {
                    string jsonStr = "";
                    AppSetting appSettings;
                    using (StreamReader r = new StreamReader(cfgPath))
                    {
                        jsonStr = r.ReadToEnd();
                    }
                    if (string.IsNullOrEmpty(jsonStr)) return;
                    // System.Text.Json matches property names case-sensitively by default and
                    // ignores unknown fields; missing fields keep their initialiser values. A JSON
                    // null literal yields null, which is assigned to SettingItems before the next
                    // line reads it.
                    appSettings = JsonSerializer.Deserialize<AppSetting>(jsonStr);
                    SettingItems = appSettings;
                    bAccompanyOrderWindowCmd = SettingItems.AcceptAccOrderWindow;
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// 保存app_config.json
        /// </summary>
        public void SaveAppConfig()
        {
            try
            {
                var appData = FXService.Instance.AppConfigPath;
                // CreateDirectory does nothing if the folder exists, and a StreamWriter opened on
                // a path overwrites the file rather than appending.
                Directory.CreateDirectory(appData);
                string configFile = $"{appData}\\app_config.json";
                var contentStr = JsonSerializer.Serialize(SettingItems);
                using (StreamWriter outputFile = new StreamWriter(configFile))
                {
                    outputFile.Write(contentStr);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Reads a top-level value by plain text search, not by parsing. It finds "key":, drops
        /// every quote from the rest and cuts at the first comma, or else at the first closing
        /// brace. Example: for {"result":1,"fbId":"ab"}, key result gives 1 and key fbId gives ab
        /// after the brace cut. A missing key, a null json or any exception gives an empty string.
        /// </summary>
        public static string GetArribute(string json, string key)
        {
            try
            {
                key = string.Format("\"{0}\":", key);
                int index = json.IndexOf(key);
                if (index < 0)
                {
                    return "";
                }

                json = json.Substring(index + key.Length);

                json = json.Replace("\"", "");
                index = json.IndexOf(",");
                if (index < 0)
                {
                    index = json.IndexOf("}");
                }

                if (index < 0)
                {
                    return "";
                }

                return json.Substring(0, index);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// The lock only covers the queueing; the work item runs later on a pool thread outside it,
        /// with url passed as its state. id and context are used only when the reply reports
        /// success.
        /// </summary>
        public void ReqFeedBackHttp(string url, string id, string context)
        {
            try
            {
                lock (obj)
                {
                    ThreadPool.QueueUserWorkItem((state) =>
                    {
                        try
                        {
                            string urlStr = state as String;
                            if (!string.IsNullOrEmpty(urlStr))
                            {
                                String str = HttpUtils.HttpPost(urlStr, "");
                                Debugger.Log(3, null,
                                    $"[ZenterixLog] fbid: {str}");

                                string result = GetArribute(str,"result");
                                String fbid = GetArribute(str,"fbId");
                                string errmsg = GetArribute(str,"description");
                                // The toast is shown for every reply, before the result is
                                // checked.
                                showResultToast(result);
                                // Only result "1" uploads the log under the returned fbId (when
                                // that is present) and calls feedbackQuality.
                                if (result == "1")
                                {
                                    if (!string.IsNullOrEmpty(fbid))
                                    {
                                        LogUtils.UploadLogFile(fbid);
                                    }
                                    
                                    BrasaVia.feedbackQuality(id, context, "pc.hypcexe.kiwi.base.view");
                                }

                                // The outcome is logged whatever the result, including the
                                // description text.
                                var nUid = FXService.Instance.lUid;

                                var msg =
                                    $"用户主动发送反馈结果,uid={nUid},fbId={fbid},result={result},description={errmsg}";
                                LogUtils.Log("MainFrame", msg, 2);
                            }
                        }
                        catch (Exception e)
                        {
                        }
                       
                    },url);
                }
            }
            catch (Exception e)
            {
            }
        }
        
        /// <summary>
        /// Only "0" shows the failure toast; "1", an empty value and any other value show the
        /// success text. This runs from the pool thread in ReqFeedBackHttp, so the toast window is
        /// created inside Helper.InvokeOnUIAsync.
        /// </summary>
        private void showResultToast(String result)
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            ToastWindow tw = new ToastWindow();
                            tw.ShowToastWindow("提交反馈成功", "1");
                        }
                        else if (result == "0")
                        {
                            ToastWindow tw = new ToastWindow();
                            tw.ShowToastWindow("提交反馈失败\n请检查是否提交过于频繁", "0");
                        }
                        else if (result == "1")
                        {
                            ToastWindow tw = new ToastWindow();
                            tw.ShowToastWindow("提交反馈成功", "1");
                        }
                        else
                        {
                            ToastWindow tw = new ToastWindow();
                            tw.ShowToastWindow("提交反馈成功", "1");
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
    }
}
