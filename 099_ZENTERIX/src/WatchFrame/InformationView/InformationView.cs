/*
 * Drives a live-room information panel: the code-behind binds an InfoViewModel, handles the
 * subscribe, ranking and client-launch clicks, and shows hover popups for subscription notices and
 * recommended videos. The recommended-video list stays open through two hover flags on the view
 * model, which a 500 ms DispatcherTimer polls before closing the list. A message-bus handler
 * registered at construction reacts to SubscribeUpdate messages by either opening the notice popup
 * or re-requesting subscription state. InformationViewSetting persists one red-dot flag as a Jce
 * struct, Base64-encoded into an XML file under the user's application data folder. Initialize
 * must run before SaveSettingsToFile, or the save is skipped because the path is still empty.
 */
namespace Zenterix.WatchFrame.InformationView
{
    #region using

    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Threading;
    using GalaSoft.MvvmLight.Threading;
    using Zenterix.MessageBus.CmdLogin;
    using Zenterix.MessageBus.CmdReport;
    using Zenterix.MessageBus.CmdWatchView;
    using Zenterix.MessageBus.CmdWin;
    using Zenterix.WatchFrame.InformationView.ViewModel;
    using Zenterix.MessageBus.CmdPage;
    using Zenterix.Utility.DebugInfo;
    using Microsoft.Win32;
    using Wup.Jce;
    using System.IO;
    using System.Collections.Generic;
    using System.Xml;
    using System.Collections.ObjectModel;

    #endregion

    /// <summary>
    ///   InformationView.xaml 的交互逻辑
    /// </summary>
    /// 
    public partial class InformationView
    {

        /// <summary>
        /// Created in the constructor and set as DataContext; the handlers below read and write its
        /// flags and room ids.
        /// </summary>
        private InfoViewModel vm;
        /// <summary>
        /// Set by _initModuleTypeEvr when the command line carries both -templatever and -yyver;
        /// every opening of SubscribeNoticePop requires it.
        /// </summary>
        private bool bIsStartFromYY = false;


        public InformationView()
        {
            InitializeComponent();

            vm = new InfoViewModel();
            DataContext = vm;
            Unloaded += InformationView_Unloaded;



            // The adaptive width handler is attached only when the primary screen matches one of
            // these exact sizes, so on any other size the buttons keep their XAML visibility.
            var dScreenWidth = Math.Abs(SystemParameters.PrimaryScreenWidth);
            var dScreenHeight = Math.Abs(SystemParameters.PrimaryScreenHeight);
            if ((dScreenWidth == 1600 && dScreenHeight == 900) ||
                (dScreenWidth == 1366 && dScreenHeight == 768) ||
                (dScreenWidth == 1536 && dScreenHeight == 864) ||
                (dScreenWidth == 1440 && dScreenHeight == 900) ||
                (dScreenWidth == 1024 && dScreenHeight == 768) ||
                (dScreenWidth == 1280 && dScreenHeight == 720))
            {
                this.SizeChanged += UserControl_SizeChanged;

            }

            // Runs after InitializeComponent and after vm is set, since the handler it registers
            // touches both SubscribeNoticePop and vm.
            _initModuleTypeEvr();

            // Each 500 ms tick both checks the hover state and realigns the popup arrow while the
            // pointer stays over the control.
            this._recommendLayoutDelayTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            this._recommendLayoutDelayTimer.Tick += _recommendLayoutDelayTimer_Tick;
        }

        /// <summary>
        /// Started by RecommendVideoCtrl_MouseEnter and stopped only by its own tick.
        /// </summary>
        private DispatcherTimer _recommendLayoutDelayTimer = new DispatcherTimer();

        private void _recommendLayoutDelayTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Both hover flags must be clear before the list closes, so moving the pointer
                // from the button into the list layout keeps it open.
                if (!vm.bRecommendBtnHover && !vm.bRecommendLayoutHover)
                {
                    this._recommendLayoutDelayTimer.Stop();
                    vm.bRecommendVideoListVisible = false;

                    recommendVideoCtrl.GameClassPopup.IsOpen = false;
                }
                else
                {
                    // Position of recommendVideoCtrl in this view's coordinates; X is truncated to
                    // int for the arrow offset, e.g. 412.7 becomes 412.
                    var pos = recommendVideoCtrl.TranslatePoint(new Point(0, 0), this);
                    var x = (int)pos.X;
                    recommendVideoCtrl.AdjustPopupArrowPosition(x);
                }

            }
            catch
            { }
        }

        private void InformationView_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clears the view model's room information when the view is unloaded; failures are
                // only logged.
                vm.resetInfomation();
            }
            catch (Exception ee)
            {
                DebugView.WriteLine(ee.Message);
            }
        }

        private void SubscribeCheck_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a login proxy the login state cannot be checked, so the click does
                // nothing.
                if (this.vm.loginProxy == null)
                {
                    return;
                }
                if (vm.loginProxy.LoginArgs.bLogin)
                {
                    // The click is reported only for logged-in users; anonymous clicks only post a
                    // login window request.
                    var clickSubscribe = new ClickEvent
                    {
                        sEventKey = "Audience/LiveRoom/Subscribe"
                    };
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(clickSubscribe);
                    if (vm.bSubscribe)
                    {
                        SubscribeNoticePop.IsOpen = false;
                        var req = new MessageBoxReq
                        {
                            MsgText = "取消订阅将收不到开播通知，是否取消？",
                            OkContent = "取消订阅",
                            CancelContent = "否"
                        };

                        // The callback receives the dialog result as an object; null, or text that
                        // converts to false, keeps the subscription, and only true sends
                        // ReqDelSubscribe.
                        req.act += (obj =>
                        {
                            if (obj == null)
                            {
                                return;
                            }

                            if (!Convert.ToBoolean(obj.ToString()))
                            {
                                return;
                            }
                            vm.ReqDelSubscribe();
                        });

                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(req);
                    }
                    else
                    {
                        // Not yet subscribed: subscribes directly, without a confirmation dialog.
                        vm.ReqSubscribe();
                    }

                }
                else
                {
                    var reqLoginWnd = new ReqLoginWnd();
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(reqLoginWnd);
                }


            }
            catch (Exception ee)
            {
                DebugView.WriteLine(ee.Message);
            }
        }
        private void TopRankBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var clickEvent = new ClickEvent
                {
                    sEventKey = "Audience/LiveRoom/Billboard",
                    sEventDes = "点击/观众端/直播间/风云榜"
                };
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(clickEvent);
                // Reports the click first, then opens the ranking page in the default browser; an
                // exception from either step is swallowed.
                Process.Start(new ProcessStartInfo("https://hd.vendor.example/rank/"));
            }
            catch (Exception)
            {
            }
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // At ActualWidth 800 both buttons stay visible and LiveDescBT is capped at 560 (800 -
            // 240); at 750 btnGuard collapses; above 860 the cap becomes 3000.
            this.btnImEnter.Visibility = (this.ActualWidth <= 720) ? Visibility.Collapsed : Visibility.Visible;
            this.btnGuard.Visibility = (this.ActualWidth <= 790) ? Visibility.Collapsed : Visibility.Visible;
            this.LiveDescBT.MaxWidth = (this.ActualWidth <= 860) ? this.ActualWidth - 240 : 3000;
        }

        /// <summary>
        /// 打开pc客户端
        /// </summary>
        private void OpenNewZenterixPcClick(object sender, RoutedEventArgs e)
        {
            // Reads the install location read-only from HKLM; a missing key or value, an empty
            // value, or a missing executable all fall back to the download page.
            RegistryKey myKey = null;
            myKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DaldeVio", false);

            var bOPenOK = false;
            if (myKey != null)
            {
                if (myKey.GetValue("installPath") != null)
                {
                    var strInstallPath = myKey.GetValue("installPath").ToString();
                    if (strInstallPath.Length > 0)
                    {
                        strInstallPath += @"\DaldeVio\zenterix.exe";
                        if (File.Exists(strInstallPath))
                        {
                            // Passes the current room's lPid, lTid and lSid to the launched
                            // executable.
                            var strParameter = string.Format(@"-huyaptgoto -pid={0} -tid={1} -sid={2}", vm.lPid,
                                vm.lTid, vm.lSid);
                            var shellWnd = Process.Start(strInstallPath, strParameter).Handle;

                            bOPenOK = true;
                        }
                    }
                }
            }

            // Only a successful launch posts UnloadYYTemplate; in both cases the notice popup
            // closes and the open click is reported.
            if (!bOPenOK)
            {
                Process.Start(new ProcessStartInfo("https://www.vendor.example/download#pc"));
            }
            else
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new UnloadYYTemplate());
            }
            SubscribeNoticePop.IsOpen = false;

            var ev = new ReportEvent()
            {
                sEventKey = "click/audience/yytemplate/subscribe/PopupPc/Open",

            };
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(ev);
        }

        /// <summary>
        /// Close button of the notice popup: hides it and reports the close click.
        /// </summary>
        private void CloseNewZenterixPcNotice(object sender, RoutedEventArgs e)
        {
            SubscribeNoticePop.IsOpen = false;
            var ev = new ReportEvent()
            {
                sEventKey = "click/audience/yytemplate/subscribe/PopupPc/X",

            };
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(ev);
        }



        private void _initModuleTypeEvr()
        {
            // Splits each argument on '='; an argument without '=' is ignored, the value is only
            // the text between the first and second '=', and a repeated key keeps its last value.
            var args = Environment.GetCommandLineArgs();
            var items = new Dictionary<string, string>();
            foreach (var arg in args)
            {
                var tmp = arg.Split('=');
                if (tmp.Length > 1)
                {
                    items[tmp[0]] = tmp[1];
                }
            }

            if (items.ContainsKey("-templatever") && items.ContainsKey("-yyver"))
            {
                bIsStartFromYY = true;
            }

            // Popup access inside the handler goes through CheckBeginInvokeOnUI, so the handler
            // can run on any thread.
            Zenterix.MessageBus.CommImpl.Impl.Register(typeof(SubscribeUpdate), obj =>
            {
                var da = obj as SubscribeUpdate;
                if (da == null)
                {
                    return;
                }

                // An update whose source is this view's own subscribe request can only open the
                // notice popup; updates from any other source refresh vm's subscription status and
                // state for lPid.
                if (da.sSourceFrom == InfoViewModel.kInfoViewSubscribeSoure)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        if (!SubscribeNoticePop.IsOpen && bIsStartFromYY && vm.bSubscribe)
                        {
                            SubscribeNoticePop.IsOpen = true;
                        }


                    });
                    return;
                }

                if (this.vm != null)
                {
                    this.vm.ReqSubscribeStatus(this.vm.lPid);
                    this.vm.ReqSubscribeState();
                }

            });
        }
        #region Notice
        /// <summary>
        /// Opens the notice only when started with both command-line flags and already subscribed;
        /// it sets IsOpen if needed and forces Visibility to Visible.
        /// </summary>
        void SubscribeBtnHover(object sender, MouseEventArgs e)
        {
            if (!SubscribeNoticePop.IsVisible && bIsStartFromYY && vm.bSubscribe)
            {
                if (!SubscribeNoticePop.IsOpen)
                {
                    SubscribeNoticePop.IsOpen = true;
                }
                SubscribeNoticePop.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Marks left clicks inside the notice popup as handled so they do not bubble to parent
        /// elements.
        /// </summary>
        void NoticePopLeftBtnDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        void NoticePop_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!SubscribeNoticePop.IsOpen)
            {
                SubscribeNoticePop.IsOpen = true;
            }
        }

        /// <summary>
        /// Leaving the notice popup closes it at once, unlike the recommended-video list, which
        /// waits for the timer.
        /// </summary>
        void NoticePop_MouseLeave(object sender, MouseEventArgs e)
        {
            if (SubscribeNoticePop.IsOpen)
            {
                SubscribeNoticePop.IsOpen = false;
            }

        }
        #endregion

        private void RecommendVideoCtrl_MouseEnter(object sender, MouseEventArgs e)
        {
            // Sets the hover flag and makes sure the close timer runs; the list is built and shown
            // only if the popup is not already open.
            try
            {
                vm.bRecommendBtnHover = true;

                if (!this._recommendLayoutDelayTimer.IsEnabled)
                {
                    this._recommendLayoutDelayTimer.Start();
                }

                if (!recommendVideoCtrl.GameClassPopup.IsOpen)
                {
                    // vReList is replaced inside the reply callback, so it holds items only if the
                    // callback has run by the time SendMessage returns; otherwise the popup is
                    // built from an empty list.
                    var vReList = new List<RecommendVideoInfo>();
                    var recommendVideoReq = new RecommendVideoListReq();
                    recommendVideoReq.act += (RecommendVideoListRsp obj) =>
                    {
                        var rsp = obj;
                        if (rsp == null || rsp.vVideoList == null)
                        {
                            return;
                        }
                        vReList = rsp.vVideoList;
                    };
                    Zenterix.MessageBus.CommImpl.Impl.SendMessage(recommendVideoReq);

                    var videoListItems = new ObservableCollection<RecommendVideoItem>();

                    // Stays -1 when no item matches the current room or when vm is null.
                    int iSelectedItemIndex = -1;
                    int i = 0;
                    foreach (var it in vReList)
                    {
                        var cvm = new RecommendVideoItem();
                        cvm.item = it;

                        if (vm != null)
                        {
                            // An item is the current room only when pid, channel and subchannel
                            // all equal vm's lPid, lTid and lSid; selected items get the larger
                            // size constants.
                            var bIsSelected = it.lPid == vm.lPid && it.lChannelId == vm.lTid && it.lSubchannel == vm.lSid;
                            cvm.bIsSelected = bIsSelected;

                            cvm.ItemMargin = bIsSelected ? vm.kSelectedRecommendVideoMargin : vm.kDefaultRecommendVideoMargin;
                            cvm.ItemWidth = bIsSelected ? vm.kSelectedRecommendVideoItemWidth : vm.kDefaultRecommendVideoItemWidth;
                            cvm.ItemHeight = bIsSelected ? vm.kSelectedRecommendVideoItemHeight : vm.kDefaultRecommendVideoItemHeight;
                            cvm.ItemImageHeight = bIsSelected ? vm.kSelectedRecommendVideoImageHeight : vm.kDefaultRecommendVideoImageHeight;

                            if (bIsSelected)
                            {
                                iSelectedItemIndex = i;
                            }
                        }

                        ++i;

                        videoListItems.Add(cvm);
                    }

                    // Positions and sizes the popup from the item count and selected index before
                    // it is opened.
                    ResetRecommendVideoPopup(videoListItems.Count, iSelectedItemIndex);

                    vm.bRecommendVideoListVisible = true;

                    recommendVideoCtrl.GameClassPopup.IsOpen = true;

                    vm.vRecommendVideoList = videoListItems;

                    // The first opening clears the red dot and saves 0, so the dot stays hidden
                    // wherever the saved setting is read.
                    if (vm.bGameClassBtnRedDotVisible)
                    {
                        vm.bGameClassBtnRedDotVisible = false;

                        InformationViewSetting.Instance().iShowGameClassRedDot = 0;
                        InformationViewSetting.Instance().SaveSettingsToFile();
                    }
                }
            }
            catch
            { }
        }

        private void ResetRecommendVideoPopup(int iVideoListItemCount, int iCurItemIndex)
        {
            try
            {
                // This view's horizontal offset inside the main window, in screen pixels; without
                // a main window the popup is left unchanged.
                var mePos = this.PointToScreen(new System.Windows.Point(0, 0));
                var mainWin = System.Windows.Application.Current.MainWindow;
                if (mainWin == null)
                {
                    return;
                }
                var mainPos = mainWin.PointToScreen(new System.Windows.Point(0, 0));
                var xPos = mePos.X - mainPos.X;

                var dpi = GetDPI();
                // Scales the offset by GetDPI and subtracts it and 10 from the main window width,
                // e.g. width 1200, offset 300 px at scale 1.5: 1200 - 200 - 10 = 990.
                var HorOffset = (int)(mainWin.ActualWidth - (xPos / dpi)) - 10;
                var widPos = recommendVideoCtrl.TranslatePoint(new Point(0, 0), this);

                int iArrowLeftMargin = (int)widPos.X;
                recommendVideoCtrl.ResetPopup(HorOffset, iArrowLeftMargin, iVideoListItemCount, iCurItemIndex);
            }
            catch { }
        }

        private double GetDPI()
        {
            try
            {
                // 88 is the GetDeviceCaps index LOGPIXELSX, the horizontal pixels per logical
                // inch.
                const int deviceCapsLogpixelsx = 88;
                IntPtr dcHandle = GetDC(IntPtr.Zero);

                if (dcHandle != IntPtr.Zero)
                {
                    int systemDpi = GetDeviceCaps(dcHandle, deviceCapsLogpixelsx);
                    ReleaseDC(IntPtr.Zero, dcHandle);
                    // Scale relative to 96 DPI, e.g. 144 gives 1.5; if no screen DC is obtained or
                    // a call throws, 1.0 is returned.
                    return systemDpi / 96.0;
                }

            }
            catch (Exception)
            {
            }

            return 1.0;
        }

        /// <summary>
        /// Only clears the button hover flag; the timer decides when the list closes.
        /// </summary>
        private void RecommendVideoCtrl_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                vm.bRecommendBtnHover = false;
            }
            catch
            { }
        }

        /// <summary>
        /// Win32 imports used by GetDPI to query the screen device context.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDc, int nIndex);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDc);
    }




    /// <summary>
    /// Holds the red-dot flag for the game-class button in a process-wide instance, Jce-serialised
    /// under tag 0.
    /// </summary>
    public class InformationViewSetting : JceStruct
    {
        private static InformationViewSetting _instance;
        public static InformationViewSetting Instance()
        {
            // Created on first call; loading from disk is left to a separate Initialize call.
            return _instance ?? (_instance = new InformationViewSetting());
        }

        private string sXmlFilePath = "";
        /// <summary>
        /// Stays 1 until a saved value is read; RecommendVideoCtrl_MouseEnter sets it to 0.
        /// </summary>
        public int iShowGameClassRedDot { get; set; } = 1;

        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 is read as optional, so a stream without it keeps the current value.
            iShowGameClassRedDot = _is.Read(iShowGameClassRedDot, 0, false);

        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iShowGameClassRedDot, 0);

        }

        /// <summary>
        /// Sets the file path, then reads the SettingInfo text, Base64-decodes it and reads it as a
        /// Jce stream; any failure leaves the defaults.
        /// </summary>
        public void Initialize()
        {
            _InitXmlPath();
            try
            {
                string config = "";
                if (ReadXmlFile(ref config, "SettingInfo", sXmlFilePath))
                {
                    var ms = new JceInputStream(Convert.FromBase64String(config));
                    ReadFrom(ms);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Builds ZenterixPc\Setting under the roaming application data folder and creates it if
        /// missing; on failure sXmlFilePath stays empty, which makes SaveConfig skip.
        /// </summary>
        private void _InitXmlPath()
        {
            try
            {
                // 得到appdata目录
                var appDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // 得到保存目录
                var path = Path.Combine(appDir, @"ZenterixPc\Setting");
                // 检查是否存在目录，不存在则创建
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // 组装xml文件路径
                sXmlFilePath = path + @"\LocalInfoViewSetting.xml";
            }
            catch
            { }
        }

        public void SaveSettingsToFile() => SaveConfig(sXmlFilePath);

        /// <summary>
        /// Reached through SaveSettingsToFile, where filePath equals sXmlFilePath; an empty path,
        /// as before Initialize, returns without writing.
        /// </summary>
        private void SaveConfig(string filePath)
        {
            if (sXmlFilePath.Length <= 0)
            {
                return;
            }
            try
            {
                JceOutputStream os = new JceOutputStream();
                WriteTo(os);
                string configFile = Convert.ToBase64String(os.toByteArray());
                if (configFile == null || configFile.Length == 0)
                {
                    return;
                }
                // Any existing file is deleted and replaced by a Root element holding one
                // SettingInfo element with the Base64 text.
                if (IsXmlFileExist(filePath))
                {
                    File.Delete(filePath);
                }
                var xDoc = new XmlDocument();
                var declarationXml = xDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xDoc.AppendChild(declarationXml);

                var root = xDoc.CreateElement("Root");
                xDoc.AppendChild(root);

                var ePluginMgrInfo = xDoc.CreateElement("SettingInfo");
                var tPluginMgrInfo = xDoc.CreateTextNode(configFile);
                ePluginMgrInfo.AppendChild(tPluginMgrInfo);
                root.AppendChild(ePluginMgrInfo);

                xDoc.Save(sXmlFilePath);
            }
            catch
            { }

        }


        /// <summary>
        /// Takes the text of the first direct child of the root named xmlNode; returns true only
        /// for non-empty text, and false with config reset to empty on a missing file or any load
        /// error.
        /// </summary>
        private bool ReadXmlFile(ref string config, string xmlNode, string filePath)
        {
            try
            {

                config = "";
                if (!IsXmlFileExist(filePath))
                {
                    return false;
                }

                var xDoc = new XmlDocument();
                // A null XmlResolver stops loading from resolving external resources that the file
                // references.
                xDoc.XmlResolver = null;
                xDoc.Load(filePath);
                var root = xDoc.DocumentElement;

                foreach (XmlNode item in root.ChildNodes)
                {
                    if (item.Name == xmlNode)
                    {
                        config = item.InnerText;
                        break;
                    }
                }

            }
            catch
            {
                config = "";
                return false;
            }
            return config?.Length > 0;
        }

        /// <summary>
        /// Treats a null or empty path as absent and turns any exception into false.
        /// </summary>
        private bool IsXmlFileExist(string filePath)
        {
            try
            {
                if (filePath == null || filePath.Length == 0)
                {
                    return false;
                }
                return File.Exists(filePath);
            }
            catch
            { }
            return false;
        }
    }
}
