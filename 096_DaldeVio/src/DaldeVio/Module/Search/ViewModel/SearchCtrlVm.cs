/*
 * Acts as the view model behind a search box, reached through the lazy Instance singleton. It
 * keeps a search history of up to ten entries. For typed text it requests associate words, and for
 * empty input it requests hot keywords. It rotates one hot keyword into the box every 30 seconds
 * and sends a delayed exposure report for each dropdown list. The constructor runs setup on a
 * scheduler task, saves the history when the app exits and registers on the message bus. Bus
 * messages deliver a search-bar ad, whose fields the impression, click, landing and close reports
 * all reuse, and a server config that sets SearchAdSwitch.
 */
using DaldeVio.Helpers;
using DaldeVio.Module.Search.Model;
using DaldeVio.Module.Search.UI;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using SkinHelper = DaldeVio.Helpers.SkinHelper;

namespace DaldeVio.Module.Search.ViewModel
{
    public class SearchCtrlVm : ViewModelBase
    {
        #region LazyInstance

        /// <summary>
        /// Lazy&lt;T&gt; with its default mode builds exactly one instance on the first read of
        /// Instance, even when several threads read it at once.
        /// </summary>
        private static readonly Lazy<SearchCtrlVm> Lazy = new Lazy<SearchCtrlVm>(() => new SearchCtrlVm());

        public static SearchCtrlVm Instance => Lazy.Value;

        public Action<string> SetSearchBoxContentAct { get; set; }

        #endregion

        /// <summary>
        /// Newest entry first and at most ten entries, as InsertRecord enforces. At startup it is
        /// replaced by the saved list, and on exit the current reference is written back.
        /// </summary>
        private ObservableCollection<string> _searchRecord = new ObservableCollection<string>();
        /// <summary>
        /// Each entry is an associate word split into colored text runs. The whole list is replaced
        /// on each update rather than edited in place, so the setter's change notification is what
        /// refreshes the view.
        /// </summary>
        private List<ColorTextModel> _associateWordWithColor = new List<ColorTextModel>();
        /// <summary>
        /// Holds up to ten hot keywords, each carrying a 1-based Index. ShowHotKeyInSearchCtrl
        /// reads it to pick the text shown in the box.
        /// </summary>
        private ObservableCollection<HotKeyWithIndex> _hotKeyWord = new ObservableCollection<HotKeyWithIndex>();
        /// <summary>
        /// An empty string here marks the rotation as not running. GetHotKeyWordAction checks for
        /// that value to decide whether to show a keyword at once and start RefreshHotKey.
        /// </summary>
        private string _hotKeyShowInSearchCtrl = "";

        /// <summary>
        /// This 30-second rotation timer is created in the constructor's task but not started
        /// there. It starts when the first hot keywords arrive and stops when the list is empty.
        /// System.Timers.Timer raises Elapsed on a thread-pool thread.
        /// </summary>
        public Timer RefreshHotKey;
        /// <summary>
        /// Every 20 minutes this timer sends a fresh hot-keyword request. The rotation position in
        /// _hotKeyShowingIndex is left untouched by the refresh.
        /// </summary>
        private Timer _reqHotKey;

        private MsgBusImpl _searchBusImpl;
        /// <summary>
        /// Holds the next position to show in HotKeyWord. It is reduced modulo the list count
        /// before use, so it stays valid when a refreshed list is shorter.
        /// </summary>
        private int _hotKeyShowingIndex = 0;
        /// <summary>
        /// Holds the last argument passed to GetAssociateAndHotKeyWord, including "" for
        /// hot-keyword requests. ReportAssociateWord sends it as the keyword parameter.
        /// </summary>
        public string sInputKeyword = "";
        /// <summary>
        /// Both report timers are DispatcherTimers, created lazily on first start. They are bound
        /// to the dispatcher of the thread that creates them, which is the UI thread here because
        /// they are started from InvokeOnUIAsync callbacks.
        /// </summary>
        private DispatcherTimer _associateWordReportTimer;
        private DispatcherTimer _hotKeyWordReportTimer;
        /// <summary>
        /// Starts true and is overwritten only by the iSearchSwitch value in the server config
        /// message.
        /// </summary>
        private bool _bSearchAdSwitch = true;
        private bool _bSearchAdState = false;
        /// <summary>
        /// This field and the ones below up to _sAdvUUid are copied from the last ad handled by
        /// HandleSearchAdvertise. The impression, click, landing and close messages all read them,
        /// so before any ad arrives they carry "" and 0.
        /// </summary>
        private string _searchAdvertiseUrl = "";
        private string _searchAdvertiseId = "";
        private string _slotCode = "";
        private string _searchAdvertiseTraceId = "";
        private BitmapImage _searchAdImage = null;
        private PriviZa.EAdLandingType _searchLandingType;
        private int _searchTemplateId = 0;
        private long _searchElementId = 0;
        private string _sAdenvReqUniqId = "";
        private string _sAdvUUid = "";
        /// <summary>
        /// Only CloseTrack sets this to true, and nothing in this class sets it back to false.
        /// </summary>
        private bool _isCloseSearchAdv = false;

        /// <summary>
        /// The exit hook and bus registration run synchronously, while history loading and timer
        /// setup run on the TaskService.Current scheduler. That task may therefore finish after the
        /// constructor has returned.
        /// </summary>
        public SearchCtrlVm()
        {
            Task.Factory.StartNew(() =>
            {
                // If a step here throws, only the message is logged, and any timers already
                // created keep whatever state they reached.
                try
                {
                    //搜索联想、热词
                    SearchRecord = LocalSearchRecord.Instance.vSearch;
                    // 1000 × 60 × 20 = 1,200,000 ms, which is 20 minutes between hot-keyword
                    // requests.
                    _reqHotKey = new Timer();//20分钟更新后台热词，Index不变
                    _reqHotKey.Interval = 1000 * 60 * 20;
                    _reqHotKey.Elapsed += ReqHotKey_Elapsed;
                    _reqHotKey.Start();
                    // 1000 × 30 = 30,000 ms. This timer is only configured here;
                    // GetHotKeyWordAction starts it.
                    RefreshHotKey = new Timer();//30秒更新热词的显示
                    RefreshHotKey.Interval = 1000 * 30;
                    RefreshHotKey.Elapsed += RefreshHotKey_Elapsed;
                    // Passing an empty keyword selects the hot-keyword branch, so the first hot
                    // list is requested as soon as setup succeeds.
                    GetAssociateAndHotKeyWord("");
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            }, System.Threading.CancellationToken.None, TaskCreationOptions.None, BelvaTra.Scheduler.TaskService.Current);

            // On app exit DoOnAppExited writes the current history back to LocalSearchRecord and
            // saves it.
            BelvaTra.FXService.Instance.ActAppExit += DoOnAppExited;
            InitMsgBusImpl();
        }

        /// <summary>
        /// 初始化消息总线代理
        /// </summary>
        private void InitMsgBusImpl()
        {
            try
            {
                // Creates the proxy once and reuses it if it already exists.
                if (_searchBusImpl == null)
                {
                    _searchBusImpl = new MsgBusImpl();
                }

                // The registered strings are full type names. OnInvokeBusRecv compares the
                // incoming uri against the same typeof(...).ToString() values to choose how to
                // decode the payload.
                _searchBusImpl.Registers.Add(typeof(PriviZa.Rsp.AdvertiseSearchMsg).ToString());
                _searchBusImpl.Registers.Add(typeof(VelreNex.WelriVo.AppServerCfg).ToString());
                // The callback must be set before Register, so that messages arriving right after
                // registration have a handler.
                _searchBusImpl.InvokeBusRecv = OnInvokeBusRecv;
                MsgService.Register(_searchBusImpl);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 消息总线返回数据
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="data"></param>
        /// <param name="sender"></param>
        /// <param name="bcross"></param>
        /// <param name="objMap"></param>
        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                // 搜索栏商业广告信息
                if (uri == typeof(PriviZa.Rsp.AdvertiseSearchMsg).ToString())
                {
                    // The bytes are decoded into the type whose name matched the uri.
                    // HandleSearchAdvertise itself deals with a null result or null AdvInfo.
                    var rsp = Wup.WupHelper.ByteToResp<PriviZa.Rsp.AdvertiseSearchMsg>(data.ToArray());
                    HandleSearchAdvertise(rsp);
                }
                else if (uri == typeof(VelreNex.WelriVo.AppServerCfg).ToString())
                {
                    var rsp = Wup.WupHelper.ByteToResp<VelreNex.WelriVo.AppServerCfg>(data.ToArray());
                    if (rsp == null)
                        return;
                    // The config dictionary is expected to hold JSON text under the key
                    // AdvertiseConfigJson. If the key is absent, the switch keeps its current
                    // value.
                    if (rsp.dictAllCfg != null && rsp.dictAllCfg.ContainsKey("AdvertiseConfigJson"))
                    {
                        string str_config_json = rsp.dictAllCfg["AdvertiseConfigJson"];
                        if (string.IsNullOrEmpty(str_config_json))
                            return;

                        // Deserializing to Dictionary<string, object> makes each value a
                        // JsonElement. ToString on a JsonElement gives its text, so both 1 and "1"
                        // become "1".
                        var json_config = JsonSerializer.Deserialize<Dictionary<string, object>>(str_config_json, (JsonSerializerOptions)null);
                        if (string.IsNullOrEmpty(str_config_json))
                            return;
                        if (json_config.ContainsKey("iSearchSwitch"))
                        {
                            // TryParse leaves 0 when parsing fails, which turns the switch off.
                            // For example, 1 gives true, while 0, -1 or "abc" give false. A config
                            // without iSearchSwitch leaves the switch unchanged.
                            int.TryParse(json_config["iSearchSwitch"].ToString(), out int iSwitch);
                            SearchAdSwitch = iSwitch > 0;
                        }
                        BelvaTra.Log.LogUtils.Log("Advertise", $"搜索栏商业广告信息：SearchAdSwitch:{SearchAdSwitch}");
                    }

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 搜索历史记录
        /// </summary>
        public ObservableCollection<string> SearchRecord
        {
            get { return _searchRecord; }
            // SetProperty raises a notification only when the reference is replaced. InsertRecord
            // and DeleteRecord edit the collection in place and rely on ObservableCollection's own
            // change events.
            set { SetProperty(ref _searchRecord, value); }
        }

        /// <summary>
        /// 联想词
        /// </summary>
        public List<ColorTextModel> AssociateWordWithColor
        {
            get { return _associateWordWithColor; }
            set { SetProperty(ref _associateWordWithColor, value); }
        }

        /// <summary>
        /// 热词标签栏
        /// </summary>
        public ObservableCollection<HotKeyWithIndex> HotKeyWord
        {
            get { return _hotKeyWord; }
            set { SetProperty(ref _hotKeyWord, value); }
        }

        public string HotKeyShowInSearchCtrl
        {
            get { return _hotKeyShowInSearchCtrl; }
            set { SetProperty(ref _hotKeyShowInSearchCtrl, value); }
        }

        //请求搜索热词
        private void ReqHotKey_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread every 20 minutes. The request is sent from that thread,
            // and the reply handler moves its UI updates onto the UI thread.
            GetAssociateAndHotKeyWord("");
        }
        /// <summary>
        /// 刷新搜索框中显示的热词
        /// </summary>
        private void RefreshHotKey_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on the timer's thread-pool thread, so HotKeyShowInSearchCtrl is set from that
            // thread and not through the UI dispatcher.
            ShowHotKeyInSearchCtrl();
        }

        //更新搜索历史记录
        public void InsertRecord(string keyword)
        {
            try
            {
                // An empty keyword is ignored. A null keyword throws on .Length, and the exception
                // is caught and only logged.
                if (keyword.Length > 0)
                {
                    // A keyword already in the list is moved to the front without the list
                    // growing. A new keyword added to a full list first drops the last, oldest
                    // entry. For example, with ten entries and a new "x", index 9 is removed and
                    // "x" is inserted at 0, leaving ten entries.
                    if (SearchRecord.Contains(keyword))
                    {
                        SearchRecord.Remove(keyword);
                    }
                    else if (SearchRecord.Count > 9)
                    {
                        SearchRecord.RemoveAt(SearchRecord.Count - 1);
                    }
                    SearchRecord.Insert(0, keyword);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        //删除某一条历史记录
        public void DeleteRecord(string keyword)
        {
            try
            {
                // Empty keywords and keywords not in the list leave the history unchanged.
                if (keyword.Length > 0)
                {
                    if (SearchRecord.Contains(keyword))
                    {
                        SearchRecord.Remove(keyword);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        //清空搜索历史记录
        public void DeleteAllRecord()
        {
            // Replaces the collection rather than clearing it, so the setter notifies bindings.
            // DoOnAppExited saves this new empty collection because it copies whatever reference
            // is current.
            SearchRecord = new ObservableCollection<string>();
        }

        /// <summary>
        /// 请求联想词与热词（已包含联想词请求与热词请求）
        /// </summary>
        /// <param name="keyWord"></param>
        public void GetAssociateAndHotKeyWord(string keyWord)
        {
            try
            {
                // Recorded before the request is sent, so the associate report always pairs with
                // the most recent input, even when a reply for an older input is displayed.
                sInputKeyword = keyWord;
                // Each call builds its own request and subscribes its own handler, so a reply
                // reaches only the handler matching the kind of request it answers.
                TafReq GetAssociateKeyWordReq = new TafReq();
                // Any value other than "" takes the associate-word branch, including null.
                if (keyWord != "")
                {
                    var req = new ZENTERIX.GetAssociateKeyWordReq()
                    {
                        sKeyWord = keyWord,
                    };

                    GetAssociateKeyWordReq.reqPack = Wup.WupHelper.MakeupPacket<ZENTERIX.GetAssociateKeyWordReq>(req, "liveui", "getAssociateKeyWord");
                    // The keyword travels as reqContext so that GetAssociateKeyWordAction can
                    // highlight the exact text of its own request, even if newer input has arrived
                    // since.
                    GetAssociateKeyWordReq.reqContext = keyWord;
                    GetAssociateKeyWordReq.OnCallRsp += GetAssociateKeyWordAction;
                }
                else if (keyWord == "")
                {
                    // The hot-keyword request has no body: only the servant and function names are
                    // set on an empty UniPacket.
                    GetAssociateKeyWordReq.reqPack = new Wup.UniPacket();
                    GetAssociateKeyWordReq.reqPack.ServantName = "liveui";
                    GetAssociateKeyWordReq.reqPack.FuncName = "getFinalHotKeywords";
                    GetAssociateKeyWordReq.OnCallRsp += GetHotKeyWordAction;
                }
                NetService.Instance.Req(GetAssociateKeyWordReq);
                LogHelper.LogInfo("GetAssociateAndHotKeyWordReq Is Sended");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message.ToString());
            }
        }

        /// <summary>
        /// 获取联想词ActionDone
        /// </summary>
        /// <param name="obj"></param>
        private void GetAssociateKeyWordAction(TafRsp obj)
        {
            try
            {
                // Replies without a packet, or that decode to null or have no word list, are
                // logged and dropped, leaving the displayed list as it was.
                if (obj == null || obj.rspPack == null)
                {
                    LogHelper.LogError("GetAssociateKeyWordAction obj is null");
                    return;
                }
                ZENTERIX.GetAssociateKeyWordRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetAssociateKeyWordRsp>(obj.rspPack);
                if (rsp == null || rsp.vAssociateWordWithType == null)
                {
                    LogHelper.LogError("GetAssociateKeyWordAction rsp is null");
                    return;
                }
                string keyWord = obj.reqContext.ToString();
                List<ColorTextModel> associateKeyItem = new List<ColorTextModel>();
                // At most the first ten words from the server are used.
                for (int i = 0; i < rsp.vAssociateWordWithType.Count && i < 10; i++)//关联字符小于等于10个
                {
                    ColorTextModel associateItem = new ColorTextModel();
                    associateItem.text = rsp.vAssociateWordWithType[i].sAssociateWord;
                    // If the keyword is empty or missing from the word, the whole word becomes one
                    // run in the plain color, #222222 on light skin and #8CFFFFFF on dark skin.
                    if (keyWord.Length <= 0 || rsp.vAssociateWordWithType[i].sAssociateWord.IndexOf(keyWord, StringComparison.Ordinal) == -1)//服务端返回的字符串无 搜索的字符串
                    {
                        associateItem.textInfoCollection = ((!SkinHelper.bDarkSkin) ? (new TextInfoCollection
                        {
                            new TextInfo("#222222", rsp.vAssociateWordWithType[i].sAssociateWord, "", false)
                        }) : (new TextInfoCollection
                        {
                            new TextInfo("#8CFFFFFF", rsp.vAssociateWordWithType[i].sAssociateWord, "", false)
                        }));
                    }
                    else//有输入字符串
                    {
                        associateItem.textInfoCollection = new TextInfoCollection();
                        // Only the first ordinal occurrence is highlighted. For example, word
                        // "abcabc" with keyword "bc" gives eIndex 1, left "a", highlighted "bc"
                        // and right "abc". Empty sides are skipped, so a word starting with the
                        // keyword has no left run.
                        int eIndex = rsp.vAssociateWordWithType[i].sAssociateWord.IndexOf(keyWord, StringComparison.Ordinal);
                        string leftStr = rsp.vAssociateWordWithType[i].sAssociateWord.Substring(0, eIndex);
                        string midStr = keyWord;
                        string rightStr = rsp.vAssociateWordWithType[i].sAssociateWord.Substring(eIndex + keyWord.Length);
                        if (!string.IsNullOrEmpty(leftStr))
                        {
                            associateItem.textInfoCollection.Add(SkinHelper.bDarkSkin ? new TextInfo("#8CFFFFFF", leftStr, "", false) :
                                                                                        new TextInfo("#222222", leftStr, "", false));//普通字符
                        }
                        if (!string.IsNullOrEmpty(midStr))
                        {
                            associateItem.textInfoCollection.Add(new TextInfo("#ff8800", midStr, "", false));//高亮输入字符
                        }
                        if (!string.IsNullOrEmpty(rightStr))
                        {
                            associateItem.textInfoCollection.Add(SkinHelper.bDarkSkin ? new TextInfo("#8CFFFFFF", rightStr, "", false) :
                                                                                        new TextInfo("#222222", rightStr, "", false));//普通字符
                        }
                    }
                    associateItem.iWordType = rsp.vAssociateWordWithType[i].iWordType;
                    associateItem.lId = rsp.vAssociateWordWithType[i].lId;
                    associateItem.lPid = rsp.vAssociateWordWithType[i].lPid;
                    associateKeyItem.Add(associateItem);
                }
                //节省客户端资源，新返回的数据与当前显示不一样才显示
                bool bRefreshView = false;
                // Compares only count and word text, in order. If the same texts come back in the
                // same order, nothing is reassigned and no new exposure report is scheduled, even
                // when colors or ids differ.
                if (AssociateWordWithColor == null || associateKeyItem.Count != AssociateWordWithColor.Count)
                {
                    bRefreshView = true;
                }
                else
                {
                    int eCount = associateKeyItem.Count;
                    for (int i = 0; i < eCount; i++)
                    {
                        if (associateKeyItem[i].text != AssociateWordWithColor[i].text)
                        {
                            bRefreshView = true;
                            break;
                        }
                    }
                }
                if (bRefreshView)
                {
                    // The property is set on the UI thread, and the report timer is started there
                    // so its DispatcherTimer belongs to the UI dispatcher.
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        AssociateWordWithColor = associateKeyItem;
                        StartAssociateWordReportTimer();
                    });
                }

                LogHelper.LogInfo($"GetAssociateKeyWordAction Is Successed");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// 获取热词ActionDone
        /// </summary>
        /// <param name="obj"></param>
        private void GetHotKeyWordAction(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.rspPack == null)
                {
                    LogHelper.LogError("GetHotKeyWordAction obj is null");
                    return;
                }

                ZENTERIX.SMGetFinalHotKeywordsRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.SMGetFinalHotKeywordsRsp>(obj.rspPack);
                if (rsp == null || rsp.vHotKeys == null || rsp.vHotKeys.Count < 0)
                {
                    LogHelper.LogError("GetHotKeyWordAction rsp is null");
                    return;
                }

                ObservableCollection<HotKeyWithIndex> hotKeyItem = new ObservableCollection<HotKeyWithIndex>();
                // Index is 1-based, for example 1 through 10. The text comes from vHotKeys, while
                // the type and ids come from vHotKeyWithType at the same position, so the two
                // lists are read in parallel.
                for (int i = 0; i < rsp.vHotKeys.Count && i < 10; i++)//热词小于等于10个
                {
                    HotKeyWithIndex model = new HotKeyWithIndex();
                    model.Index = i + 1;
                    model.HotKey = rsp.vHotKeys[i];
                    model.iWordType = rsp.vHotKeyWithType[i].iWordType;
                    model.lId = rsp.vHotKeyWithType[i].lId;
                    model.lPid = rsp.vHotKeyWithType[i].lPid;
                    hotKeyItem.Add(model);
                }
                // The new list is applied on the UI thread. Failures inside the callback are
                // logged separately, because the outer try has already finished by then.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        HotKeyWord = hotKeyItem;
                        // An empty display text means the rotation is idle, so the first keyword
                        // is shown at once and the 30-second timer is started. If rotation is
                        // already running, the next tick reads the new list and continues from the
                        // stored index.
                        if (HotKeyShowInSearchCtrl == "")
                        {
                            ShowHotKeyInSearchCtrl();
                            RefreshHotKey.Start();
                        }

                        // A hot-list exposure report is scheduled on every reply, including each
                        // 20-minute refresh, even if the words have not changed.
                        StartHotKeyWordReportTimer();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
                LogHelper.LogInfo("GetHotKeyWordAction Successed");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Rotates through HotKeyWord in a round-robin. With 3 keywords and the index at 2, it
        /// shows item 2 and stores 3, and the next call computes 3 % 3 = 0 and wraps to item 0. If
        /// the list shrinks from 5 to 2 with the index at 4, 4 % 2 = 0 is shown.
        /// </summary>
        private void ShowHotKeyInSearchCtrl()
        {
            try
            {
                // An empty list clears the text and stops rotation. This restores the "" state
                // that makes GetHotKeyWordAction restart the rotation when words arrive again.
                if (HotKeyWord.Count < 1)
                {
                    HotKeyShowInSearchCtrl = "";
                    RefreshHotKey.Stop();
                    return;
                }
                _hotKeyShowingIndex = _hotKeyShowingIndex % HotKeyWord.Count;
                HotKeyShowInSearchCtrl = HotKeyWord[_hotKeyShowingIndex].HotKey;
                _hotKeyShowingIndex++;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 开启搜索联想下拉框曝光上报定时器
        /// </summary>
        private void StartAssociateWordReportTimer()
        {
            try
            {
                // Created once, with the Tick handler attached only at creation, so repeated
                // starts never add a second handler.
                if (_associateWordReportTimer == null)
                {
                    _associateWordReportTimer = new DispatcherTimer();
                    _associateWordReportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    _associateWordReportTimer.Tick += ReportAssociateWord;
                }
                // Stopping before starting restarts the 1.5-second countdown, so list changes that
                // follow each other quickly produce a single report, 1.5 s after the last change.
                if (_associateWordReportTimer.IsEnabled)
                {
                    _associateWordReportTimer.Stop();
                }
                _associateWordReportTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Works as a one-shot: it stops its timer on the first tick and reports whatever list is
        /// current at that moment. An empty or null list sends nothing.
        /// </summary>
        private void ReportAssociateWord(object sender, EventArgs e)
        {
            // 关闭当前定时器
            try
            {
                if (_associateWordReportTimer.IsEnabled)
                {
                    _associateWordReportTimer.Stop();
                }
                if (AssociateWordWithColor == null || AssociateWordWithColor.Count == 0)
                {
                    return;
                }
                var reportItems = new List<string>(); //上报list
                for (int i = 0; i < AssociateWordWithColor.Count; i++)
                {
                    var item = AssociateWordWithColor[i];
                    // Entries are built by string interpolation with no escaping, and separated by
                    // commas. For example, two words give
                    // [{"associate":"a","indexpos":"0"},{"associate":"b","indexpos":"1"}].
                    var reportItem = $"{{\"associate\":\"{item.text}\",\"indexpos\":\"{i}\"}}";
                    reportItems.Add(reportItem);
                }
                var sbReport = new StringBuilder();
                sbReport.Append("[");
                foreach (var item in reportItems)
                {
                    // Only "[" is in the buffer before the first item, so a length above 1 means
                    // an item has already been written and a comma is needed. Two items give "[" +
                    // item0 + "," + item1 + "]".
                    if (sbReport.Length > 1)
                    {
                        sbReport.Append(",");
                    }
                    sbReport.Append(item);
                }

                sbReport.Append("]");
                List<Tuple<string, string>> listParams = new List<Tuple<string, string>>();
                // The keyword is sInputKeyword at tick time, which may be newer than the input
                // that produced the displayed list.
                listParams.Add(new Tuple<string, string>("keyword", sInputKeyword));
                listParams.Add(new Tuple<string, string>("content_list", sbReport.ToString()));
                WelriTo.ReportEventWithPropParam("show/search_automated", "曝光联想内容", listParams, "通用页面", "顶部导航/搜索浮窗");
                LogHelper.LogInfo($"[KMW] keyword={sInputKeyword},reportItems.Count={reportItems.Count}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 开启搜索热搜下拉框曝光上报定时器
        /// </summary>
        private void StartHotKeyWordReportTimer()
        {
            try
            {
                if (_hotKeyWordReportTimer == null)
                {
                    _hotKeyWordReportTimer = new DispatcherTimer();
                    _hotKeyWordReportTimer.Interval = TimeSpan.FromMilliseconds(1500);
                    _hotKeyWordReportTimer.Tick += ReportHotKeyWord;
                }
                if (_hotKeyWordReportTimer.IsEnabled)
                {
                    _hotKeyWordReportTimer.Stop();
                }
                _hotKeyWordReportTimer.Start();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Same one-shot pattern as ReportAssociateWord, applied to the hot list. indexpos here is
        /// 0-based, while HotKeyWithIndex.Index is 1-based, so item Index 1 is reported at position
        /// 0.
        /// </summary>
        private void ReportHotKeyWord(object sender, EventArgs e)
        {
            // 关闭当前定时器
            try
            {
                if (_hotKeyWordReportTimer.IsEnabled)
                {
                    _hotKeyWordReportTimer.Stop();
                }
                if (HotKeyWord == null || HotKeyWord.Count == 0)
                {
                    return;
                }
                var reportItems = new List<string>(); //上报list
                for (int i = 0; i < HotKeyWord.Count; i++)
                {
                    var item = HotKeyWord[i];
                    // Entries are built with string interpolation in the same way as the associate
                    // report, using the keyword text and its 0-based position.
                    var reportItem = $"{{\"keyword\":\"{item.HotKey}\",\"indexpos\":\"{i}\"}}";
                    reportItems.Add(reportItem);
                }
                var sbReport = new StringBuilder();
                sbReport.Append("[");
                foreach (var item in reportItems)
                {
                    if (sbReport.Length > 1)
                    {
                        sbReport.Append(",");
                    }
                    sbReport.Append(item);
                }

                sbReport.Append("]");
                List<Tuple<string, string>> listParams = new List<Tuple<string, string>>();
                // Unlike the associate report, this one sends only content_list and no keyword
                // parameter.
                listParams.Add(new Tuple<string, string>("content_list", sbReport.ToString()));
                WelriTo.ReportEventWithPropParam("show/hot_search", "曝光热搜内容", listParams, "通用页面",
                    "顶部导航/搜索浮窗");
                LogHelper.LogInfo($"[KMW] HotSearchRespot:reportItems.Count={reportItems.Count}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Copies the current collection reference, not a snapshot, and then saves it.
        /// </summary>
        private void DoOnAppExited()
        {
            LocalSearchRecord.Instance.vSearch = SearchRecord;
            LocalSearchRecord.Instance.SaveSearchRecord();
        }

        /// <summary>
        /// 搜索栏商业广告开关
        /// </summary>
        public bool SearchAdSwitch
        {
            get => _bSearchAdSwitch;
            // Set receives the property name as a string, so renaming the property without
            // updating this string would break its change notification.
            set => Set($"SearchAdSwitch", ref _bSearchAdSwitch, value);
        }
        /// <summary>
        /// 搜索栏商业广告状态
        /// </summary>
        public bool SearchAdState
        {
            get => _bSearchAdState;
            // Every assignment of true sends an impression report with ShowType 3, even when the
            // value was already true. Each successful HandleSearchAdvertise call therefore sends
            // exactly one impression.
            set
            {
                Set($"SearchAdState", ref _bSearchAdState, value);
                if (_bSearchAdState)
                {
                    ImpressionTrack(3);
                }
            }
        }

        /// <summary>
        /// 搜索栏商业广告图
        /// </summary>
        public BitmapImage SearchAdImage
        {
            get => _searchAdImage;
            set => Set($"SearchAdImage", ref _searchAdImage, value);
        }

        /// <summary>
        /// 关闭搜索栏商业广告
        /// </summary>
        /// <returns></returns>
        public bool GetCloseSearchAdv()
        {
            // Returns true only after CloseTrack has handed off its close message without
            // throwing.
            return _isCloseSearchAdv;
        }

        /// <summary>
        /// 搜索栏商业广告信息
        /// </summary>
        public void ReqSearchAdvertiseInfo()
        {
            // Serializes an empty SearchReq into AdvReqBusData tagged as the search-bar ad type
            // and passes it to AdvertiseManager. The ad reply is handled when an
            // AdvertiseSearchMsg arrives on the bus registered in InitMsgBusImpl.
            try
            {
                var req = new PriviZa.Req.SearchReq();
                var bcData = new PriviZa.AdvReqBusData
                {
                    MsgBusName = req.GetType().ToString(),
                    vData = Wup.WupHelper.RespToBytes<PriviZa.Req.SearchReq>(req).ToList(),
                    ReqAdvType = PriviZa.EReqAdvertiseType.EAdvertiseTypeSearchBarAd,
                };
                // The dictionary key is the full type name of the payload, the same convention
                // used by the landing and tracking calls below.
                Dictionary<string, Object> htRequest = new Dictionary<string, object>() { { typeof(PriviZa.AdvReqBusData).ToString(), bcData } };
                AdvertiseManager.Instance.SetAdvertiseBusData(htRequest);
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"搜索栏商业广告信息：{ex.Message}");
            }
        }

        /// <summary>
        /// 搜索栏商业广告信息
        /// </summary>
        private void HandleSearchAdvertise(PriviZa.Rsp.AdvertiseSearchMsg rsp)
        {
            // bCheck turns true only after every field has been copied. The finally block then
            // sets SearchAdState to that result, so a null reply or an exception sets the state to
            // false and sends no impression.
            bool bCheck = false;
            try
            {
                if (rsp == null || rsp.AdvInfo == null)
                {
                    BelvaTra.Log.LogUtils.Error("Advertise", "recv advertiseSearchMsg, info is null");
                    return;
                }

                // The cache key is derived from the image URL with the same arguments passed to
                // the download. The callback applies the image only when its key matches, and it
                // may run after SearchAdState has already been set.
                string sImageMd5 = Helpers.Helper.GetUrlMd5(rsp.AdvInfo.ImageUrl, 342, 0);
                Helpers.Helper.GetFileCacheImageOrDownLoad(sImageMd5, rsp.AdvInfo.ImageUrl, 342, 0, (key, image) =>
                {
                    if (key == sImageMd5)
                    {
                        SearchAdImage = image;
                    }
                });
                // Each new ad overwrites all stored fields, so later reports describe the latest
                // ad received.
                _searchAdvertiseUrl = rsp.AdvInfo.LandingUrl;
                _searchAdvertiseId = rsp.AdvInfo.Id;
                _slotCode = rsp.AdvInfo.SlotCode;
                _searchLandingType = rsp.AdvInfo.LandingType;
                _searchAdvertiseTraceId = rsp.AdvInfo.TraceId;
                _searchTemplateId = rsp.AdvInfo.TemplateId;
                _searchElementId = rsp.AdvInfo.ElementId;
                _sAdenvReqUniqId = rsp.AdvInfo.AdEnvReqUniqId;
                _sAdvUUid = rsp.AdvInfo.AdvUuid;
                bCheck = true;
                LogHelper.LogInfo($"搜索栏商业广告信息：" +
                    $"recv advertise info, adId:{ rsp.AdvInfo.Id}, imageUrl:{rsp.AdvInfo.ImageUrl},landingUrl:{ rsp.AdvInfo.LandingUrl}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError("搜索栏商业广告信息：" + ex.Message);
            }
            finally
            {
                SearchAdState = bCheck;
            }
        }

        /// <summary>
        /// 上报搜索栏商业广告落地页
        /// </summary>
        public void AdvertiseLanding()
        {
            try
            {
                // Without a landing URL, neither the landing message nor the click report is sent.
                if (string.IsNullOrWhiteSpace(_searchAdvertiseUrl))
                    return;
                PriviZa.Landing.AdvertiseLandingMsg msgLanding = new PriviZa.Landing.AdvertiseLandingMsg
                {
                    AdvUuid = _sAdvUUid,
                    AdvertiseId = _searchAdvertiseId,
                    LandingUrl = _searchAdvertiseUrl,
                    LandingType = _searchLandingType,
                    SlotCode = _slotCode,
                    ShowType = 3,
                };
                Dictionary<string, Object> htRequest = new Dictionary<string, object>(){
                    { typeof(PriviZa.Landing.AdvertiseLandingMsg).ToString(), msgLanding }
                };
                AdvertiseManager.Instance.SetAdvertiseBusData(htRequest);
                // After the landing message comes a click report for the same URL with ShowType 3.
                ClickTrack(_searchAdvertiseUrl, 3); // 点击落地上报
                LogHelper.LogInfo($"post search landing msg, url=" + _searchAdvertiseUrl);
            }
            catch (Exception ex)
            {
                LogHelper.LogError("搜索栏商业广告点击落地：" + ex.Message);
            }
        }

        /// <summary>
        /// 搜索栏商业广告曝光上报
        /// </summary>
        /// <param name="iType">上报类型,枚举值:item-配文变化样式,imgae-配图变化样式,both-配图配文样式</param>
        public void ImpressionTrack(int iType)
        {
            // Builds an impression notice entirely from the stored ad fields. The click area and
            // close type are left empty for this report type.
            try
            {
                PriviZa.Report.AdvertiseTrackNotice msgImpression = new PriviZa.Report.AdvertiseTrackNotice()
                {
                    AdvUuid = _sAdvUUid,
                    TrackType = PriviZa.Report.EAdTrackType.ENotice_TrackType_Impression, // 上报类型为曝光上报
                    ShowType = iType,
                    Id = _searchAdvertiseId,
                    TraceId = _searchAdvertiseTraceId,
                    TemplateId = _searchTemplateId,
                    ElementId = _searchElementId,
                    LandingType = _searchLandingType,
                    LandingUrl = _searchAdvertiseUrl,
                    slotCode = _slotCode,
                    NewAdHsReportInfo = new PriviZa.Report.NewHsReportInfo()
                    {
                        AdStyle = "banner",
                        AdClickArea = "", //曝光上报传空
                        CloseType = "" //曝光上报传空
                    },
                    adenvReqUniqId = _sAdenvReqUniqId
                };
                Dictionary<string, Object> htRequest = new Dictionary<string, object>() { { msgImpression.GetType().ToString(), msgImpression } };
                AdvertiseManager.Instance.SetAdvertiseBusData(htRequest);
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"搜索栏商业广告曝光上报：{ex.Message}");
            }
        }

        /// <summary>
        /// 搜索栏商业广告点击上报
        /// </summary>
        /// <param name="iType">上报类型,枚举值:item-配文变化样式,imgae-配图变化样式,both-配图配文样式</param>
        public void ClickTrack(string url, int iType)
        {
            try
            {
                // Unlike the impression and close notices, the landing URL here comes from the url
                // parameter rather than the stored _searchAdvertiseUrl.
                PriviZa.Report.AdvertiseTrackNotice msgClick = new PriviZa.Report.AdvertiseTrackNotice()
                {
                    AdvUuid = _sAdvUUid,
                    TrackType = PriviZa.Report.EAdTrackType.ENotice_TrackType_Click, // 点击上报
                    LandingUrl = url,
                    ShowType = iType,
                    Id = _searchAdvertiseId,
                    TraceId = _searchAdvertiseTraceId,
                    TemplateId = _searchTemplateId,
                    ElementId = _searchElementId,
                    LandingType = _searchLandingType,
                    slotCode = _slotCode,
                    NewAdHsReportInfo = new PriviZa.Report.NewHsReportInfo()
                    {
                        AdStyle = "banner",
                        AdClickArea = "body", //搜索栏广告只有一个体点击区域
                        CloseType = "" //点击上报传空
                    },
                    adenvReqUniqId = _sAdenvReqUniqId
                };
                Dictionary<string, Object> htRequest = new Dictionary<string, object>() { { msgClick.GetType().ToString(), msgClick } };
                AdvertiseManager.Instance.SetAdvertiseBusData(htRequest);
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"搜索栏商业广告点击上报：{ex.Message}");
            }
        }

        /// <summary>
        /// 搜索栏商业广告关闭上报
        /// </summary>
        /// <param name="iType">上报类型,枚举值:item-配文变化样式,imgae-配图变化样式,both-配图配文样式</param>
        public void CloseTrack(int iType)
        {
            try
            {
                PriviZa.Report.AdvertiseTrackNotice msgClose = new PriviZa.Report.AdvertiseTrackNotice()
                {
                    AdvUuid = _sAdvUUid,
                    TrackType = PriviZa.Report.EAdTrackType.ENotice_TrackType_Close, // 关闭上报
                    ShowType = iType,
                    Id = _searchAdvertiseId,
                    TraceId = _searchAdvertiseTraceId,
                    TemplateId = _searchTemplateId,
                    ElementId = _searchElementId,
                    LandingType = _searchLandingType,
                    LandingUrl = _searchAdvertiseUrl,
                    slotCode = _slotCode,
                    NewAdHsReportInfo = new PriviZa.Report.NewHsReportInfo()
                    {
                        AdStyle = "banner",
                        AdClickArea = "", //关闭上报传空
                        CloseType = "close" //关闭上报传close
                    },
                    adenvReqUniqId = _sAdenvReqUniqId
                };
                Dictionary<string, Object> htRequest = new Dictionary<string, object>() { { msgClose.GetType().ToString(), msgClose } };
                AdvertiseManager.Instance.SetAdvertiseBusData(htRequest);
                // Set only after the close message has been handed off, so an exception before
                // this point leaves GetCloseSearchAdv returning false.
                _isCloseSearchAdv = true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError($"搜索栏商业广告关闭：{ex.Message}");
            }
        }

    }
}
