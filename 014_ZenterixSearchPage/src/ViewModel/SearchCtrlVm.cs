/*
 * Backs a search box view. It keeps a search history that is capped at ten on insert, fetches hot
 * keywords and keyword suggestions over the network, and rotates one hot keyword as the box's hint
 * text. A short delay after each list is replaced, it reports which items were shown. A single
 * shared instance is created lazily; its constructor schedules timers on a background task and
 * registers with the message bus, whose messages set the search advertisement, its on/off switch
 * and a gray-filter flag. Network replies build fresh lists and assign them through the UI helper.
 * Advertisement tracking and the game search view are handed to plugins loaded on first use.
 */
extern alias gamecenter;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using ShareGameCenterMsg;
using GameRelateInfoVec = gamecenter::ShareGameCenterMsg.GameRelateInfoVec;
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using ZENTERIX;
using BelvaTra.UI;
using Zenterix.SearchPage;
using DaldeVio.Module.Search.Model;
using DaldeVio.Module.Search.UI;
using VelreNex.HYShader;
using BelvaTra.Scheduler;
using BelvaTra.Report;
using System.Windows.Controls;
using BelvaTra.Log;
using System.Threading;
using VelreNex.WelriVo;
using System.Text.Json;

using PriviZa;
using BelvaTra.Tools;
using PriviZa.Rsp;
using PriviZa.Landing;
using PriviZa.Report;
using System.Windows;

namespace Zenterix.SearchPage.ViewModel
{
    /// <summary>
    /// View model bound by the search control; its bindable properties all go through the base
    /// class's Set helper in their setters, and several are replaced wholesale rather than edited
    /// in place.
    /// </summary>
    public class SearchCtrlVm : BelvaTra.UI.ViewModelBase
    {
        /// <summary>
        /// Holds the instance handed out by Instance(). The constructor is public too, so other
        /// objects can exist, but only this one is returned by Instance().
        /// </summary>
        public static SearchCtrlVm _instance = null;

        private static readonly object LockInstance = new object();

        /// <summary>
        /// 获取单例
        /// </summary>
        /// <returns></returns>
        public static SearchCtrlVm Instance()
        {
            // First check avoids taking the lock once the instance exists; the second check inside
            // the lock makes sure only one of two racing callers constructs it.
            if (null == _instance)
            {
                lock (LockInstance)
                {
                    if (null == _instance)
                    {
                        // The constructor starts timers and registers a bus endpoint, so each
                        // extra construction would add another set of timers and another bus
                        // registration.
                        _instance = new SearchCtrlVm();
                    }
                }
            }

            return _instance;
        }
        /// <summary>
        /// 搜索记录
        /// </summary>
        private ObservableCollection<string> _searchRecord = new ObservableCollection<string>();
        /// <summary>
        /// Newest entry first. InsertRecord edits it in place, while ReadSearchRecord and
        /// DeleteAllRecord replace the whole collection through this setter.
        /// </summary>
        public ObservableCollection<string> SearchRecord
        {
            get { return _searchRecord; }
            set { Set(() => SearchRecord, ref _searchRecord, value); }
        }

        /// <summary>
        /// 点击热门搜索词设置搜索文本
        /// </summary>
        public Action<string> SetSearchBoxContentAct { get; set; }

        /// <summary>
        /// 联想词
        /// </summary>
        private List<ColorTextModel> _associateWordWithColor = new List<ColorTextModel>();
        /// <summary>
        /// A plain List, so the view only sees changes when the whole list is replaced;
        /// GetAssociateKeyWordAction always assigns a newly built list.
        /// </summary>
        public List<ColorTextModel> AssociateWordWithColor
        {
            get { return _associateWordWithColor; }
            set { Set(() => AssociateWordWithColor, ref _associateWordWithColor, value); }
        }

        /// <summary>
        /// ui绑定使用 -- 搜索热词
        /// </summary>
        private ObservableCollection<HotKeyWithIndex> _hotKeyWord = new ObservableCollection<HotKeyWithIndex>();
        /// <summary>
        /// Up to ten hot keywords in server order, each with a 1-based Index.
        /// ShowHotKeyInSearchCtrl cycles through them for the hint text.
        /// </summary>
        public ObservableCollection<HotKeyWithIndex> HotKeyWord
        {
            get { return _hotKeyWord; }
            set { Set(() => HotKeyWord, ref _hotKeyWord, value); }
        }

        /// <summary>
        /// 显示在搜索框的提示文本
        /// </summary>
        private string _hotKeyShowInSearchCtrl = "";
        /// <summary>
        /// An empty string means no hint is showing. GetHotKeyWordAction checks for it to decide
        /// whether to show the first hint and start the rotation timer.
        /// </summary>
        public string HotKeyShowInSearchCtrl
        {
            get { return _hotKeyShowInSearchCtrl; }
            set { Set(() => HotKeyShowInSearchCtrl, ref _hotKeyShowInSearchCtrl, value); }
        }

        /// <summary>
        /// 延时读取搜索记录
        /// </summary>
        private System.Timers.Timer _readSettingTimer;

        /// <summary>
        /// 每隔30s刷新搜索框的提示词
        /// </summary>
        public System.Timers.Timer RefreshHotKey;

        /// <summary>
        /// 每隔20分钟轮询请求热词
        /// </summary>
        private System.Timers.Timer ReqHotKey;

        /// <summary>
        /// 上报联想词计时器
        /// </summary>
        private DispatcherTimer AssociateWordreportTimer;
        /// <summary>
        /// 上报热词计时器
        /// </summary>
        private DispatcherTimer HotKeyWordreportTimer;

        /// <summary>
        /// 搜索框提示词当前索引
        /// </summary>
        private int _hotKeyShowingIndex;

        /// <summary>
        /// 合作优化:透传的操作按钮面板开关
        /// </summary>
        public Action<bool> SearchActGrayFilter
        {
            get;
            set;
        }

        /// <summary>
        /// Endpoint registered in the constructor; its InvokeBusRecv routes every received bus
        /// message to OnBusRecvMsg.
        /// </summary>
        private MsgBusImpl BusImpl { get; set; }
        public SearchCtrlVm()
        {
            try
            {
                // Timer setup and the first hot keyword request run as a task on
                // TaskService.Current rather than inline. The task is not awaited, so its own
                // catch is what logs failures inside it.
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        _readSettingTimer = new System.Timers.Timer();
                        // The 3000 ms delay means the stored history is loaded about three seconds
                        // after construction, and only once, because the handler stops this timer.
                        _readSettingTimer.Interval = 3000;
                        _readSettingTimer.Elapsed += new System.Timers.ElapsedEventHandler(ReadSettingTimer_Elapsed);
                        _readSettingTimer.Start();

                        ReqHotKey = new System.Timers.Timer();
                        // 1.2e6 ms is 1,200,000 ms, which is 20 minutes between hot keyword
                        // refreshes; System.Timers.Timer raises Elapsed on a thread pool thread.
                        ReqHotKey.Interval = 1.2e6; // 每隔20分钟轮询请求
                        ReqHotKey.Elapsed += new System.Timers.ElapsedEventHandler(ReqHotKey_Elapsed);
                        ReqHotKey.Start();

                        // Created but not started here. GetHotKeyWordAction starts it after the
                        // first hint is shown, and ShowHotKeyInSearchCtrl stops it when there are
                        // no hot keywords.
                        RefreshHotKey = new System.Timers.Timer(); //  搜索框提示词定时器
                        RefreshHotKey.Interval = 30000; //每隔30s刷新搜索框的提示词
                        RefreshHotKey.Elapsed += new System.Timers.ElapsedEventHandler(RefreshHotKey_Elapsed);

                        // An empty keyword selects the hot keyword branch of
                        // GetAssociateAndHotKeyWord, so hot words are fetched at once instead of
                        // after the first 20-minute tick.
                        GetAssociateAndHotKeyWord("");
                    }
                    catch (Exception e)
                    {
                        BelvaTra.LogHelper.LogError(e.Message);
                    }
                }, System.Threading.CancellationToken.None, System.Threading.Tasks.TaskCreationOptions.None, TaskService.Current);

                // Writes the history back to local storage when the application exits.
                BelvaTra.FXService.Instance.ActAppExit += DoOnAppExited;
                // Bus registration runs synchronously in the constructor, outside the task above,
                // so messages can arrive before the timers exist.
                BusImpl = new MsgBusImpl() { InvokeBusRecv = OnBusRecvMsg };
                MsgService.Register(BusImpl);

            }
            catch (Exception e)
            {
                BelvaTra.LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Runs every 20 minutes on a timer thread and sends a fresh hot keyword request from
        /// there.
        /// </summary>
        private void ReqHotKey_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            GetAssociateAndHotKeyWord("");
        }

        /// <summary>
        /// Fires every 30 s on a timer thread, so the hint text is assigned off the UI thread.
        /// </summary>
        private void RefreshHotKey_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            ShowHotKeyInSearchCtrl();
        }

        /// <summary>
        /// 轮播搜索词
        /// </summary>
        private void ShowHotKeyInSearchCtrl()
        {
            try
            {
                // With an empty list the hint is cleared and rotation stops. The next hot keyword
                // reply then finds the empty hint and restarts rotation.
                if (HotKeyWord.Count < 1)
                {
                    HotKeyShowInSearchCtrl = "";
                    RefreshHotKey.Stop();
                    return;
                }
                // Taking the modulo before indexing keeps the position valid when a new, shorter
                // list arrives. For example, index 10 with a list of 4 gives 10 % 4 = 2, so the
                // third word is shown and the index becomes 3.
                _hotKeyShowingIndex %= HotKeyWord.Count;
                HotKeyShowInSearchCtrl = HotKeyWord[_hotKeyShowingIndex].HotKey;
                // Advanced after display so the next tick shows the following word; it wraps back
                // to zero through the modulo on the next call.
                _hotKeyShowingIndex++;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void ReadSettingTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Stopping first makes this a one-shot handler. The history is then read on its
                // own new thread rather than on the timer thread.
                _readSettingTimer.Stop();
                Thread th = new Thread(InitRecord);
                th.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Hooked to the application-exit event in the constructor; it persists whatever
        /// SearchRecord holds at that moment.
        /// </summary>
        private void DoOnAppExited()
        {
            SaveSearchRecord();
        }

        /// <summary>
        /// Public entry point that loads the stored history into SearchRecord.
        /// </summary>
        public void InitRecord()
        {
            ReadSearchRecord();
        }
        /// <summary>
        /// 插入历史记录
        /// </summary>
        /// <param name="keyword"></param>
        public void InsertRecord(string keyword)
        {
            try
            {
                // An empty keyword returns without change. A null one throws on Length, which the
                // catch below logs, leaving the list untouched.
                if (keyword.Length <= 0)
                {
                    return;
                }
                // A repeated keyword is moved to the front and the count is unchanged. A new
                // keyword drops the last entry first when ten or more are held. For example, with
                // 10 items: remove index 9, then insert at 0, giving 10 again. A loaded list
                // longer than ten loses only one entry per insert.
                if (SearchRecord.Contains(keyword))
                {
                    SearchRecord.Remove(keyword);
                }
                else if (SearchRecord.Count > 9)
                {
                    SearchRecord.RemoveAt(SearchRecord.Count - 1);
                }
                // Inserting at index 0 keeps the newest search at the top.
                SearchRecord.Insert(0, keyword);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Removes the first matching entry. Empty or absent keywords leave the list as is, and a
        /// null keyword is caught and logged.
        /// </summary>
        public void DeleteRecord(string keyword)
        {
            try
            {
                if (keyword.Length <= 0)
                {
                    return;
                }
                if (!SearchRecord.Contains(keyword))
                {
                    return;
                }
                SearchRecord.Remove(keyword);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void DeleteAllRecord()
        {
            try
            {
                // Replaces the collection instead of clearing it, so the property change reaches
                // the binding. Local storage only sees the empty list when SaveSearchRecord writes
                // SearchRecord back on exit.
                SearchRecord = new ObservableCollection<string>();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Last keyword passed to GetAssociateAndHotKeyWord, including "" for hot requests;
        /// ReportAssociateWord sends it as the report's keyword.
        /// </summary>
        public string sInputKeyword = "";
        /// <summary>
        /// Sends one request chosen by the keyword: suggestions for a non-empty keyword, hot
        /// keywords for "". The reply is handled later by the callback attached to the request.
        /// </summary>
        public void GetAssociateAndHotKeyWord(string _keyWord)
        {
            try
            {
                // A null keyword sends nothing and leaves sInputKeyword unchanged.
                if (_keyWord == null)
                    return;
                sInputKeyword = _keyWord;
                TafReq req = new TafReq();
                if (_keyWord != "")
                {
                    GetAssociateKeyWordReq wup = new GetAssociateKeyWordReq();
                    wup.sKeyWord = _keyWord;
                    // The suggestion request packs the keyword for servant "liveui", function
                    // "getAssociateKeyWord". reqContext carries the same keyword, so the reply is
                    // highlighted against the keyword it was requested for, not whatever was typed
                    // since.
                    req.reqPack = Wup.WupHelper.MakeupPacket<GetAssociateKeyWordReq>(wup
                        , "liveui"
                        , "getAssociateKeyWord");
                    req.reqContext = _keyWord;
                    req.OnCallRsp += GetAssociateKeyWordAction;
                }
                else if (_keyWord == "")
                {//请求热词，不能修改此处的参数，后台会改
                    // The hot keyword request has an empty packet; only the servant and function
                    // names are set.
                    req.reqPack = new Wup.UniPacket();
                    req.reqPack.ServantName = "liveui";
                    req.reqPack.FuncName = "getFinalHotKeywords";
                    req.OnCallRsp += GetHotKeyWordAction;
                }
                // Each call builds a new TafReq, so callbacks are not stacked on a shared request
                // object.
                BelvaTra.Net.NetService.Instance.Req(req);
                LogHelper.LogInfo("GetAssociateAndHotKeyWordReq Is Sended");
            }
            catch(Exception e)
            {
                LogHelper.LogError(e.Message.ToString());
            }
        }
        /// <summary>
        /// 获取联想词
        /// </summary>
        /// <param name="obj"></param>
        private void GetAssociateKeyWordAction(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                // A missing response or packet leaves the current suggestions unchanged.
                if (obj == null || obj.rspPack == null)
                    return;
                GetAssociateKeyWordRsp rsp = Wup.WupHelper.PacketToResp<GetAssociateKeyWordRsp>(obj.rspPack);
                if (rsp == null || rsp.vAssociateWordWithType == null)
                {
                    return;
                }
                // Reads back the keyword stored as reqContext when the request was built.
                string contextKeyWord = (obj.reqContext).ToString();
                List<ColorTextModel> associateKeyItem = new List<ColorTextModel>();

                // Takes at most ten suggestions in server order.
                for (int i = 0; i < rsp.vAssociateWordWithType.Count && i < 10; i++)
                {
                    ColorTextModel item = new ColorTextModel();
                    item.text = rsp.vAssociateWordWithType[i].sAssociateWord;


                    //关键词与联想词不匹配，统一显示普通颜色
                    if (string.IsNullOrEmpty(contextKeyWord) || rsp.vAssociateWordWithType[i].sAssociateWord.IndexOf(contextKeyWord, StringComparison.Ordinal) == -1)
                    {
                        // When the keyword is absent from the suggestion, the whole word is one
                        // segment in the normal colour: semi-transparent white on the dark skin,
                        // dark grey otherwise.
                        item.textInfoCollection = SkinHelper.bDarkSkin ? new TextInfoCollection() { new TextInfo("#8CFFFFFF", rsp.vAssociateWordWithType[i].sAssociateWord, "", false) } : new TextInfoCollection() { new TextInfo("#222222", rsp.vAssociateWordWithType[i].sAssociateWord, "", false) };
                    }
                    else
                    {
                        item.textInfoCollection = new TextInfoCollection();
                        //搜索联想词区分颜色
                        int index = rsp.vAssociateWordWithType[i].sAssociateWord.IndexOf(contextKeyWord, StringComparison.Ordinal);
                        // Splits around the first ordinal match. For example, keyword "ab" in
                        // "xabyz" gives index 1, a = "x", txt = "ab" and c = "yz", so there are
                        // three segments with "ab" highlighted. A suggestion that starts or ends
                        // with the keyword skips the empty part.
                        string a = rsp.vAssociateWordWithType[i].sAssociateWord.Substring(0, index);
                        string txt = contextKeyWord;
                        string c = rsp.vAssociateWordWithType[i].sAssociateWord.Substring(index + contextKeyWord.Length);
                        //关键词前后均有内容
                        if (!string.IsNullOrEmpty(a))
                        {
                            item.textInfoCollection.Add(SkinHelper.bDarkSkin ? new TextInfo("#8CFFFFFF", a, "", false) : new TextInfo("#222222", a, "", false));
                        }
                        if (!string.IsNullOrEmpty(txt))
                        {
                            // The matched keyword uses #ff8800 in both skins.
                            item.textInfoCollection.Add(new TextInfo("#ff8800", txt, "", false));
                        }
                        if (!string.IsNullOrEmpty(c))
                        {
                            item.textInfoCollection.Add(SkinHelper.bDarkSkin ? new TextInfo("#8CFFFFFF", c, "", false) : new TextInfo("#222222", c, "", false));
                        }
                    }
                    // Type and id fields are copied unchanged from the reply item onto the display
                    // model.
                    item.iWordType = rsp.vAssociateWordWithType[i].iWordType;
                    item.lId = rsp.vAssociateWordWithType[i].lId;
                    item.lPid = rsp.vAssociateWordWithType[i].lPid;

                    associateKeyItem.Add(item);
                }
                bool bChanged = false;
                // Compares by text and order only. An identical reply keeps the old list and does
                // not restart the report timer, so repeated replies for the same keyword produce
                // no new exposure report.
                if (AssociateWordWithColor == null || associateKeyItem.Count != AssociateWordWithColor.Count)
                {
                    bChanged = true;
                }
                else
                {
                    int count = associateKeyItem.Count;
                    for (int i = 0; i < count; i++)
                    {
                        if (associateKeyItem[i].text != AssociateWordWithColor[i].text)
                        {
                            bChanged = true;
                            break;
                        }
                    }
                }
                if (bChanged)
                {
                    // The bound list is replaced and the report timer started through the UI
                    // helper. The DispatcherTimer is therefore created on the UI thread's
                    // dispatcher, which is where its Tick handler then runs.
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                       {
                           AssociateWordWithColor = associateKeyItem;

                           StartAssociateWordReportTimer();
                       });
                }

                LogHelper.LogInfo("GetAssociateKeyWordAction Is Successed");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 启动联想词上报定时器
        /// </summary>
        private void StartAssociateWordReportTimer()
        {
            try
            {
                // Created once and reused; the Tick handler is attached only at creation, so it
                // never fires twice per tick.
                if (null == AssociateWordreportTimer)
                {
                    AssociateWordreportTimer = new DispatcherTimer();
                    AssociateWordreportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    AssociateWordreportTimer.Tick += new EventHandler(ReportAssociateWord);
                }
                // Stop then Start restarts the 1.5 s countdown, so rapid list changes give one
                // report. For example, lists replaced at 0 s, 1 s and 2 s produce a single report
                // at about 3.5 s for the third list.
                if (AssociateWordreportTimer.IsEnabled)
                {
                    AssociateWordreportTimer.Stop();
                }
                AssociateWordreportTimer.Start();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }

        /// <summary>
        /// 上报联想词
        /// </summary>
        private void ReportAssociateWord(object sender, EventArgs e)
        {
            try
            {
                // Stopping here makes each start of the timer produce at most one report.
                if (AssociateWordreportTimer.IsEnabled)
                {
                    AssociateWordreportTimer.Stop();
                }

                // Reads the state through Instance(), which is this same object when it was
                // created through Instance(). An empty list sends nothing.
                if (Instance().AssociateWordWithColor == null || Instance().AssociateWordWithColor.Count == 0)
                {
                    return;
                }

                List<string> reportItems = new List<string>();
                for (int i = 0; i < Instance().AssociateWordWithColor.Count; i++)
                {
                    var item = Instance().AssociateWordWithColor[i];
                    // One JSON object per suggestion, with its text and zero-based position; the
                    // text is placed into the format string as it is.
                    string jsonData = string.Format("{{\"associate\":\"{0}\",\"indexpos\":\"{1}\"}}", item.text, i);
                    reportItems.Add(jsonData);
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                foreach (var reportItem in reportItems)
                {
                    // Length above 1 means an item already follows "[", so a comma goes before
                    // every item but the first. For example, two items give [{...},{...}].
                    if (sb.Length > 1)
                    {
                        sb.Append(",");
                    }
                    sb.Append(reportItem);
                }
                sb.Append("]");

                System.Collections.Generic.List<System.Tuple<string, string>> listItem = new System.Collections.Generic.List<Tuple<string, string>>();
                // Sends the keyword the suggestions were requested for together with the shown
                // list, under event "show/search_automated".
                listItem.Add(new Tuple<string, string>("keyword", Instance().sInputKeyword));
                listItem.Add(new Tuple<string, string>("content_list", sb.ToString()));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam(
                                        "show/search_automated",
                                        "曝光联想内容",
                                        listItem,
                                        "通用页面",
                                        "顶部导航/搜索浮窗");
                BelvaTra.LogHelper.LogInfo(
                    string.Format("[DEV] keyword={0},reportItems.Count={1}",Instance().sInputKeyword,reportItems.Count));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }


      

        /// <summary>
        /// 获取热搜
        /// </summary>
        /// <param name="obj"></param>
        private void GetHotKeyWordAction(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                    return;
                SMGetFinalHotKeywordsRsp rsp = Wup.WupHelper.PacketToResp<SMGetFinalHotKeywordsRsp>(obj.rspPack);
                if (rsp == null || rsp.vHotKeys == null || rsp.vHotKeys.Count < 0)
                {
                    return;
                }
                // A new collection is built and then swapped in whole, so the rotation and the
                // report read one consistent list.
                ObservableCollection<HotKeyWithIndex> hotKeyItem = new ObservableCollection<HotKeyWithIndex>();
                //获取热词，最多取10个
                for (int i = 0; i < rsp.vHotKeys.Count && i < 10; i++)
                {
                    HotKeyWithIndex item = new HotKeyWithIndex();
                    // Index is 1-based for display, while the report uses the zero-based loop
                    // position.
                    item.Index = i + 1;
                    item.HotKey = rsp.vHotKeys[i];

                    // vHotKeyWithType is read at the same index as vHotKeys, so the two vectors
                    // are treated as parallel. If it is shorter, the loop throws, the catch logs
                    // it, and no list is assigned.
                    item.iWordType = rsp.vHotKeyWithType[i].iWordType;
                    item.lId = rsp.vHotKeyWithType[i].lId;
                    item.lPid = rsp.vHotKeyWithType[i].lPid;

                    hotKeyItem.Add(item);
                }
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
               {
                   try
                   {
                       HotKeyWord = hotKeyItem;
                       // Rotation is started only when no hint is showing. Otherwise the running
                       // timer picks up the new list on its next tick, and the modulo absorbs any
                       // change in size.
                       if (HotKeyShowInSearchCtrl == "")
                       {
                           ShowHotKeyInSearchCtrl(); //显示在搜索框内的值
                           RefreshHotKey.Start(); // 开启计时器进行时段 durtion 循环
                       }
                       // 启动热词上报定时器
                       StartHotKeyWordReportTimer();
                   }
                   catch (Exception ex) { LogHelper.LogError(ex.Message); }
               });

                LogHelper.LogInfo("GetHotKeyWordAction Successed");              
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 启动热词上报定时器
        /// </summary>
        private void StartHotKeyWordReportTimer()
        {
            try
            {
                // Same lazy, once-only setup as the suggestion report timer, with its own 1.5 s
                // delay.
                if (null == HotKeyWordreportTimer)
                {
                    HotKeyWordreportTimer = new DispatcherTimer();
                    HotKeyWordreportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    HotKeyWordreportTimer.Tick += new EventHandler(ReportHotKeyWord);
                }
                // Restarting the countdown means each replaced hot list is reported once, 1.5 s
                // after the last replacement.
                if (HotKeyWordreportTimer.IsEnabled)
                {
                    HotKeyWordreportTimer.Stop();
                }
                HotKeyWordreportTimer.Start();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

        }

        /// <summary>
        /// 上报热词
        /// </summary>
        private void ReportHotKeyWord(object sender, EventArgs e)
        {
            try
            {
                // One-shot per start, as in ReportAssociateWord.
                if (HotKeyWordreportTimer.IsEnabled)
                {
                    HotKeyWordreportTimer.Stop();
                }

                // No hot keywords means nothing is reported.
                if (Instance().HotKeyWord == null || Instance().HotKeyWord.Count == 0)
                {
                    return;
                }

                List<string> reportItems = new List<string>();
                for (int i = 0; i < Instance().HotKeyWord.Count; i++)
                {
                    var item = Instance().HotKeyWord[i];
                    // Each entry carries the hot keyword and its zero-based position; the display
                    // Index is not used here.
                    string jsonData = string.Format("{{\"keyword\":\"{0}\",\"indexpos\":\"{1}\"}}", item.HotKey, i);
                    reportItems.Add(jsonData);
                }

                StringBuilder sb = new StringBuilder();
                sb.Append("[");
                foreach (var reportItem in reportItems)
                {
                    if (sb.Length > 1)
                    {
                        sb.Append(",");
                    }
                    sb.Append(reportItem);
                }
                sb.Append("]");

                System.Collections.Generic.List<System.Tuple<string, string>> listItem = new System.Collections.Generic.List<Tuple<string, string>>();
                // Unlike the suggestion report, only the content list is sent, with no keyword
                // property.
                listItem.Add(new Tuple<string, string>("content_list", sb.ToString()));
                BelvaTra.Report.WelriTo.ReportEventWithPropParam(
                                        "show/hot_search",
                                         "曝光热搜内容",
                                        listItem,
                                        "通用页面",
                                        "顶部导航/搜索浮窗");
                BelvaTra.LogHelper.LogInfo(
                    string.Format("[DEV] HotSearchRespot:reportItems.Count={0}", reportItems.Count));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }


        private void ReadSearchRecord()
        {
            try
            {
                // Replaces SearchRecord with the stored collection. This runs on the thread
                // started by ReadSettingTimer_Elapsed, about three seconds after construction.
                SearchRecord = LocalSearchRecord.Instance.vSearch;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void SaveSearchRecord()
        {
            try
            {
                // Hands the current collection to local storage and then asks it to persist.
                LocalSearchRecord.Instance.vSearch = SearchRecord;
                LocalSearchRecord.Instance.SaveSearchRecord();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #region 搜索框商业化广告

        //搜索框商业广告开关
        private bool _bSearchAdSwitch = true;
        /// <summary>
        /// Starts as true and is changed only by the iSearchSwitch entry of the server config
        /// handled in OnBusRecvMsg.
        /// </summary>
        public bool SearchAdSwitch
        {
            get
            {
                return _bSearchAdSwitch;
            }
            set
            {
                Set(() => SearchAdSwitch, ref _bSearchAdSwitch, value);
            }
        }
        //搜索框是否展示商业功能
        private bool _bSearchAdState;
        /// <summary>
        /// Every assignment of true sends an impression with ShowType 3, even if the state was
        /// already true, because the check reads the field after Set.
        /// </summary>
        public bool SearchAdState
        {
            get
            {
                return _bSearchAdState;
            }
            set
            {
                Set(() => SearchAdState, ref _bSearchAdState, value);
                if (_bSearchAdState)
                {
                    ImpressionTrack(3);
                }
            }
        }
        private BitmapImage _searchAdImage;
        public BitmapImage SearchAdImage
        {
            get
            {
                return _searchAdImage;
            }
            set
            {
                Set(() => SearchAdImage, ref _searchAdImage, value);
            }
        }
        /// <summary>
        /// Details of the current advertisement, written by HandleSearchAdvertise and read by the
        /// landing call and every track notice.
        /// </summary>
        private string _searchAdvertiseUrl = "";
        private string _searchAdvertiseId = "";
        private string _searchAdvertiseTraceId = "";
        private string _sAdenvReqUniqId = "";
        private PriviZa.EAdLandingType _searchLandingType;
        private int _searchTemplateId;
        private long _searchElementId;


        /// <summary>
        /// Guards the assignment of the advertisement plugin while it loads.
        /// </summary>
        private readonly object _pluginLock = new object();
        /// <summary>
        /// Set by CloseTrack and never cleared in this class, so once closed it stays true for this
        /// instance.
        /// </summary>
        private bool _isCloseSearchAdv;
        private IModulePlugin _advertisePlugin;


        /// <summary>
        /// Runs on the TaskService.OneTask scheduler from the awaiting callers. A load failure is
        /// logged and leaves the plugin null, so the next call tries again.
        /// </summary>
        private void LoadAdvertiseModule()
        {
            try
            {
                lock (_pluginLock)
                {
                    _advertisePlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                }
            }
            catch (Exception ex)
            {
                BelvaTra.LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Lets the view ask whether the advertisement was closed through CloseTrack.
        /// </summary>
        public bool GetCloseSearchAdv()
        {
            return _isCloseSearchAdv;
        }

        /// <summary>
        /// 处理消息总线过来的消息
        /// </summary>
        private void OnBusRecvMsg(string uri, List<byte> data, BelvaTra.MsgBus.IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                // Messages are told apart by comparing the uri with the full type name of each
                // message class, then the bytes are decoded into that class.
                if (uri == typeof(AdvertiseSearchMsg).ToString())
                {
                    AdvertiseSearchMsg rsp = Wup.WupHelper.ByteToResp<AdvertiseSearchMsg>(data.ToArray());
                    HandleSearchAdvertise(rsp);
                }
                else if (uri == typeof(AppServerCfg).ToString())
                {
                    AppServerCfg rsp = Wup.WupHelper.ByteToResp<AppServerCfg>(data.ToArray());

                    if (rsp == null)
                    {
                        return;
                    }

                    if (rsp.dictAllCfg != null)
                    {
                        // The advertisement config arrives as a JSON string inside the server
                        // config dictionary. A missing key or an empty string leaves the switch as
                        // it was.
                        if (rsp.dictAllCfg.ContainsKey("AdvertiseConfigJson"))
                        {
                            string sResult = rsp.dictAllCfg["AdvertiseConfigJson"];
                            if (string.IsNullOrEmpty(sResult))
                            {
                                return;
                            }
                            var result = JsonSerializer.Deserialize<Dictionary<string, object>>(sResult, (JsonSerializerOptions)null);
                            if (string.IsNullOrEmpty(sResult))
                            {
                                return;
                            }

                            // Values deserialized as object are JsonElement, whose ToString gives
                            // the raw text. A failed parse leaves iResult at 0, so "1" turns ads
                            // on while "0" or "abc" turn them off.
                            if (result.ContainsKey("iSearchSwitch"))
                            {
                                int iResult;
                                Int32.TryParse(result["iSearchSwitch"].ToString(), out iResult);
                                SearchAdSwitch = iResult > 0 ? true : false;
                               
                            }
                            LogUtils.Log("Advertise", string.Format("搜索栏商业广告信息：SearchAdSwitch:{0}", SearchAdSwitch));
                        }
                    }
                }
                else if(uri == typeof(GrayFilterNotice).ToString())
                {
                    GrayFilterNotice rsp = Wup.WupHelper.ByteToResp<GrayFilterNotice>(data.ToArray());

                    if( rsp == null)
                    {
                        return;
                    }
                    // Any level above zero turns the filter on; with no callback set, nothing
                    // happens.
                    bool bFilter = rsp.GrayFilterLevel > 0;
                    SearchActGrayFilter?.Invoke(bFilter);

                    

                }

            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "搜索栏商业广告信息：" + ex.Message);

            }
        }
        /// <summary>
        /// 处理搜索栏商业化广告
        /// </summary>
        /// <param name="rsp"></param>
        private void HandleSearchAdvertise(AdvertiseSearchMsg rsp)
        {
            try
            {
                // Missing info leaves the previous advertisement and its state untouched.
                if (null == rsp || rsp.AdvInfo == null)
                {
                    LogUtils.Error("Advertise", "recv advertiseSearchMsg, info is null");
                    return;
                }

                if (!string.IsNullOrEmpty(rsp.AdvInfo.ImageUrl))
                {
                    // When the image is neither in memory nor on disk, this returns null and the
                    // ad image stays empty until OnSearchAdImageDownloaded sets it.
                    var image = GetImageByUrl(rsp.AdvInfo.ImageUrl, 342);
                    SearchAdImage = image;
                }

                // The fields are stored before SearchAdState is set, so the impression it triggers
                // carries this advertisement's ids.
                _searchAdvertiseUrl = rsp.AdvInfo.LandingUrl;
                _searchAdvertiseId = rsp.AdvInfo.Id;
                _searchLandingType = rsp.AdvInfo.LandingType;
                _searchAdvertiseTraceId = rsp.AdvInfo.TraceId;
                _searchTemplateId = rsp.AdvInfo.TemplateId;
                _searchElementId = rsp.AdvInfo.ElementId;
                _sAdenvReqUniqId = rsp.AdvInfo.AdEnvReqUniqId;

                SearchAdState = true;

                LogUtils.Log("Advertise",
                    "搜索栏商业广告信息：recv advertise info, adId:" + rsp.AdvInfo.Id +
                    ", imageUrl:" + rsp.AdvInfo.ImageUrl + ",landingUrl:" + rsp.AdvInfo.LandingUrl);
            }
            catch (Exception ex)
            {
                // Any failure while applying the advertisement hides it.
                SearchAdState = false;
                LogUtils.Error("Advertise", "搜索栏商业广告信息：" + ex.Message);
            }


        }

        /// <summary>
        /// 通过URL获取图片
        /// </summary>
        /// <param name="sUrl"></param>
        /// <returns></returns>
        private BitmapImage GetImageByUrl(string sUrl, int iImageWidth)
        {
            BitmapImage bRv = null;
            try
            {
                if (string.IsNullOrEmpty(sUrl))
                {
                    return bRv;
                }

                // The key combines width and URL before hashing, for example "342-" followed by
                // the URL, so one URL at two widths is cached twice.
                string key = string.Format("{0}-{1}", iImageWidth, sUrl);
                key = StringTools.GetStringMD5(ref key);
                // The same lock guards the add in OnSearchAdImageDownloaded, so lookups never see
                // the map mid-insert.
                lock (_mapImage)
                {
                    if (_mapImage.ContainsKey(key))
                    {
                        return _mapImage[key];
                    }
                }

                // An image found on disk is returned but not placed in the in-memory map; only
                // downloaded images are added there.
                bRv = ImageFunc.GetCacheImageFromFile(sUrl, iImageWidth); //从文件获取图片
                if (null == bRv)
                {
                    ImageFunc.DownLoadImageInfo downInfo = new ImageFunc.DownLoadImageInfo();
                    downInfo.Url = sUrl;
                    downInfo.BusinessName = "chatView";
                    downInfo.SaveFile = true;
                    downInfo.ImageWidth = iImageWidth;
                    ImageFunc.CallBackInfo info = new ImageFunc.CallBackInfo();
                    info.Key = key;
                    // The key travels in the callback info so the downloaded image is stored under
                    // the same key this lookup used.
                    ImageFunc.GetIconImageOnCallBack(downInfo, OnSearchAdImageDownloaded, info);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "搜索栏商业广告信息：" + ex.Message);
            }
            return bRv;
        }
        private readonly Dictionary<string, BitmapImage> _mapImage =
     new Dictionary<string, BitmapImage>();

        private void OnSearchAdImageDownloaded(ImageFunc.CallBackInfo backInfo, BitmapImage bImage)
        {
            try
            {
                // A callback without info, or with an empty key, changes nothing.
                if (backInfo == null)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(backInfo.Key))
                {
                    // A failed download hides the advertisement rather than showing it without an
                    // image.
                    if (bImage == null)
                    {
                        SearchAdState = false;
                        LogUtils.Error("Advertise", "搜索栏商业广告信息：图片下载失败了!");
                        return;
                    }
                    lock (_mapImage)
                    {
                        // The first image stored under a key is kept; later downloads for the same
                        // key still update SearchAdImage.
                        if (!_mapImage.ContainsKey(backInfo.Key))
                        {
                            _mapImage.Add(backInfo.Key, bImage);
                        }
                    }
                    SearchAdImage = bImage;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "标题栏商业广告信息：" + ex.Message);
            }

        }
        /// <summary>
        /// 广告搜索落地
        /// </summary>
        public async void AdvertiseLanding()
        {
            try
            {

                // Without a landing URL there is no plugin load, no landing message and no click
                // report.
                if (string.IsNullOrWhiteSpace(_searchAdvertiseUrl))
                {
                    return;
                }

                // The plugin is loaded on first use; the await lets the caller return while
                // loading runs on the OneTask scheduler.
                if (null == _advertisePlugin)
                {
                    await Task.Factory.StartNew(LoadAdvertiseModule, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                }
                AdvertiseLandingMsg msg = new AdvertiseLandingMsg()
                {
                    AdvertiseId = _searchAdvertiseId,
                    LandingUrl = _searchAdvertiseUrl,
                    LandingType = _searchLandingType,
                    ShowType = 3
                };
                // If loading failed, the landing message is dropped, but ClickTrack below still
                // runs and tries the load again itself.
                if (_advertisePlugin != null)
                {
                    Dictionary<string, object> busContext =
                        new Dictionary<string, object>()
                    {
                            {typeof(AdvertiseLandingMsg).ToString(), msg}
                    };
                    // The plugin receives the message keyed by its full type name, the same key
                    // form OnBusRecvMsg uses for incoming messages.
                    _advertisePlugin.SetBusData(busContext);
                }
                ClickTrack(_searchAdvertiseUrl, 3);
                LogUtils.Log("Advertise",
                    "post search landing msg, url=" + _searchAdvertiseUrl);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "搜索栏商业广告点击落地：" + ex.Message);
            }
        }

        /// <summary>
        /// Shared by all three track methods. Their try blocks finish as soon as this first awaits,
        /// so they do not cover the plugin load or SetBusData here.
        /// </summary>
        private async void AdvertiseTrackNoticeReport(AdvertiseTrackNotice notice)
        {
            if (null == _advertisePlugin)
            {
                await Task.Factory.StartNew(LoadAdvertiseModule, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
            }
            if (_advertisePlugin != null)
            {
                Dictionary<string, object> busContext = new Dictionary<string, object>(){
                            {notice.GetType().ToString(), notice}
                    };
                _advertisePlugin.SetBusData(busContext);
            }
        }

        /// <summary>
        /// 广告曝光上报
        /// </summary>
        /// <param name="iType"></param>
        public void ImpressionTrack(int iType)
        {
            try
            {
                // The three track methods differ in TrackType (1, 2 or 3), click area and close
                // type; everything else comes from the stored advertisement fields.
                AdvertiseTrackNotice notice = new AdvertiseTrackNotice()
                {
                    TrackType = 1,
                    ShowType = iType,
                    Id = _searchAdvertiseId,
                    TraceId = _searchAdvertiseTraceId,
                    TemplateId = _searchTemplateId,
                    ElementId = _searchElementId,
                    LandingType = _searchLandingType,
                    LandingUrl = _searchAdvertiseUrl,
                    NewAdHsReportInfo = new NewHsReportInfo()
                    {
                        AdStyle = "banner",
                        AdClickArea = "",
                        CloseType = ""
                    },
                    adenvReqUniqId = _sAdenvReqUniqId,
                };
                AdvertiseTrackNoticeReport(notice);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "搜索栏商业广告曝光上报：" + ex.Message);
            }
        }
        /// <summary>
        /// 广告点击上报
        /// </summary>
        /// <param name="url"></param>
        /// <param name="iType"></param>
        public void ClickTrack(string url, int iType)
        {
            try
            {
                // The click notice takes its landing URL from the argument and adds an empty
                // ReportInfo with click area "body".
                AdvertiseTrackNotice notice = new AdvertiseTrackNotice()
                {
                    TrackType = 2,
                    LandingUrl = url,
                    ShowType = iType,
                    Id = _searchAdvertiseId,
                    ReportInfo = new AdvReportInfo(),
                    TraceId = _searchAdvertiseTraceId,
                    TemplateId = _searchTemplateId,
                    ElementId = _searchElementId,
                    LandingType = _searchLandingType,
                    NewAdHsReportInfo = new NewHsReportInfo()
                    {
                        AdStyle = "banner",
                        AdClickArea = "body",
                        CloseType = ""
                    },
                    adenvReqUniqId = _sAdenvReqUniqId,
                };
                AdvertiseTrackNoticeReport(notice);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "搜索栏商业广告点击上报：" + ex.Message);
            }
        }
        /// <summary>
        /// 广告关闭上报
        /// </summary>
        /// <param name="iType"></param>
        public void CloseTrack(int iType)
        {
            try
            {
                AdvertiseTrackNotice notice = new AdvertiseTrackNotice()
                {
                    TrackType = 3,
                    ShowType = iType,
                    Id = _searchAdvertiseId,
                    ReportInfo = new AdvReportInfo(),
                    TraceId = _searchAdvertiseTraceId,
                    TemplateId = _searchTemplateId,
                    ElementId = _searchElementId,
                    LandingType = _searchLandingType,
                    LandingUrl = _searchAdvertiseUrl,
                    NewAdHsReportInfo = new NewHsReportInfo()
                    {
                        AdStyle = "banner",
                        AdClickArea = "",
                        CloseType = "close",
                    },
                    adenvReqUniqId = _sAdenvReqUniqId,
                };
                AdvertiseTrackNoticeReport(notice);
                // Set once the notice has been handed off; nothing in this class resets it.
                _isCloseSearchAdv = true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "搜索栏商业广告关闭：" + ex.Message);
            }


        }


        #endregion


        #region 个人游戏中心同城游戏-搜索结果透传
        /// <summary>
        /// Loaded lazily like the advertisement plugin, but under its own lock so the two loads do
        /// not block each other.
        /// </summary>
        private IModulePlugin _gameCenterPlugin;
        private void LoadGameCenterModule()
        {
            try
            {
                lock (_gamePluginLock)
                {
                    _gameCenterPlugin = PluginService.Instance.LoadPlugin("Zenterix.GameCenter.dll");
                }
            }
            catch (Exception ex)
            {
                BelvaTra.LogHelper.LogError(ex.Message);
            }
        }

        private readonly object _gamePluginLock = new object();
        private bool _hasGameSearchPage;
        /// <summary>
        /// Asks the game center plugin to create its search view inside the given grid's children,
        /// requested by the key "LoadGameSearchView" with a null value.
        /// </summary>
        public async void LoadGameSearchView(Grid gr)
        {
            try
            {

                if (null == _gameCenterPlugin)
                {
                    await Task.Factory.StartNew(LoadGameCenterModule, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                }
                if (_gameCenterPlugin != null)
                {
                    Dictionary<string, object> search = new Dictionary<string, object>();
                    search.Add("LoadGameSearchView", null);
                    _gameCenterPlugin.CreateElement(gr.Children, search);
                }
            }
            catch(Exception ex)
            {
                BelvaTra.LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Passes the list to the game center plugin keyed by its full type name. A null list
        /// throws on GetType, which the catch logs.
        /// </summary>
        public async void SendMsgToGameSearchView(GameRelateInfoVec list)
        {
            try
            {
             

                if (null == _gameCenterPlugin)
                {
                    await Task.Factory.StartNew(LoadGameCenterModule, System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);
                }
                if (_gameCenterPlugin != null)
                {
                    Dictionary<string, object> search = new Dictionary<string, object>();
                    search.Add(list.GetType().ToString(), list);
                    _gameCenterPlugin.SetBusData(search);
                }
            }
            catch(Exception ex)
            {
                BelvaTra.LogHelper.LogError(ex.Message);
            }
        }


        #endregion
    }
}
