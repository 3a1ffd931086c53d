/*
 * Holds the emoji picker's state as one shared instance: the tab strip, the emoji list shown for
 * the selected tab, and a map from package id to that package's items. The constructor subscribes
 * to the enter-room message, a network signal and login changes, and each of these ends in
 * ReqEmojiInfo; it also parses the bundled emoji XML on its own thread to seed the converters.
 * OnGetEmojiInfoFinish handles the package response. It registers escape and id mappings keyed by
 * the MD5 of each image URL, starts the downloads, builds at most eight tabs, and then swaps the
 * bound collections on the UI thread. Download callbacks later rewrite each tab cover or item path
 * once its file arrives or fails.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Kit;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using System.IO;
using Wup;
using Zenterix.Converter;
using BelvaTra.Report;
using Zenterix.RoomInteractive.Speak;
using Zenterix.RoomInteractive.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using ZENTERIX;
using Net = BelvaTra.Net;

namespace Zenterix.RoomInteractive.Emoji
{
    public class EmojiViewModel : ViewModelBase
    {
        /// <summary>
        /// Lazy runs the private constructor once, on the first read of Instance, even when several
        /// threads ask at the same time. As a result, the subscriptions and the XML load happen
        /// once per process.
        /// </summary>
        private static readonly Lazy<EmojiViewModel> lazy = new Lazy<EmojiViewModel>(() => new EmojiViewModel());
        public static EmojiViewModel Instance => lazy.Value;

        /// <summary>
        /// Starts at "1", and OnGetEmojiInfoFinish falls back to "1" with type 0 when a response
        /// yields no tabs.
        /// </summary>
        private string _CurTabId = "1";

        public string CurTabId
        {
            get { return _CurTabId; }

            set
            {
                base.Set("CurTabId", ref _CurTabId, value);
            }
        }

        /// <summary>
        /// Copied from the package's iType. The response handling treats 1 as big emoji and any
        /// other value as small.
        /// </summary>
        private int _CurTabType = 0;

        public int CurTabType
        {
            get { return _CurTabType; }

            set
            {
                base.Set("CurTabType", ref _CurTabType, value);
            }
        }

        /// <summary>
        /// This list is replaced rather than edited: it is pointed at the vAllEmoji entry of the
        /// selected tab, so the grid and the dictionary hold the same collection instance.
        /// </summary>
        private ObservableCollection<EmojiItem> _vShowEmojiList = new ObservableCollection<EmojiItem>();

        public ObservableCollection<EmojiItem> vShowEmojiList
        {
            get { return _vShowEmojiList; }

            set
            {
                base.Set("vShowEmojiList", ref _vShowEmojiList, value);
            }
        }

        /// <summary>
        /// Filled by HandleEmojiItem while a response is processed, and read by the tab click and
        /// by the UI step of OnGetEmojiInfoFinish. A later response replaces the entry for an id
        /// that repeats.
        /// </summary>
        private Dictionary<string, ObservableCollection<EmojiItem>> _vAllEmoji = new Dictionary<string, ObservableCollection<EmojiItem>>();

        public Dictionary<string, ObservableCollection<EmojiItem>> vAllEmoji
        {
            get { return _vAllEmoji; }

            set
            {
                base.Set("vAllEmoji", ref _vAllEmoji, value);
            }
        }

        private ObservableCollection<EmojiTab> _vShowTabList = new ObservableCollection<EmojiTab>();

        public ObservableCollection<EmojiTab> vShowTabList
        {
            get { return _vShowTabList; }

            set
            {
                base.Set("vShowTabList", ref _vShowTabList, value);
            }
        }

        /// <summary>
        /// Caches the MD5 string of each image URL, which serves as the file key for downloads and
        /// for the escape and id maps. Entries are only ever added, and only under vUrlToMD5Lock.
        /// </summary>
        Dictionary<string, string> vUrlToMD5 = new Dictionary<string, string>();

        // 锁
        object vUrlToMD5Lock = new object();

        /// <summary>
        /// Selecting a tab copies its id and type and shows its stored list. If the tab's id has no
        /// entry in vAllEmoji, the previous list stays on screen; an argument that is not an
        /// EmojiTab is ignored.
        /// </summary>
        public DelegateCommand TabClickCommand => new DelegateCommand(obj =>
        {
            try
            {
                if (!(obj is EmojiTab tab))
                    return;
                CurTabId = tab.TabId;
                CurTabType = tab.iType;
                if (vAllEmoji.ContainsKey(CurTabId))
                {
                    vShowEmojiList = vAllEmoji[CurTabId];
                }
            }
            catch { }
        });

        /// <summary>
        /// Subscriptions are set up first, and the XML is then parsed on a new thread so the first
        /// read of Instance does not wait for it. The converters may therefore not be seeded yet
        /// right after construction.
        /// </summary>
        private EmojiViewModel()
        {
            try
            {
                InitAction();
                Thread newthread = new Thread(() =>
                {
                    LoadEmojiSourceFile();
                });
                newthread.Start();
            }
            catch
            {
            }
        }

        #region 初始化响应者
        /// <summary>
        /// 初始化响应消息
        /// </summary>
        private void InitAction()
        {
            try
            {
                //此处判断是否为开播模式，进房通知
                UIDispatcher.Instance.Register(typeof(Zenterix.RoomInteractive.UPInter.InvokeToolBar).ToString(),
                    obj =>
                    {
                        try
                        {
                            // A message of any other type becomes null here and is ignored.
                            Zenterix.RoomInteractive.UPInter.InvokeToolBar curEvent = obj as Zenterix.RoomInteractive.UPInter.InvokeToolBar;
                            if (curEvent != null)
                            {
                                HandleEnterRoom(curEvent.bEnter);
                            }
                        }
                        catch
                        {
                        }
                        ;
                    }, null);

                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // The lambda passed as the third argument reads InteractiveVM's
                        // bRecvChatNotice each time it is invoked, rather than capturing the value
                        // it has now.
                        Net.NetImpl.RegisterSignal(1421,
                                DoOnExpressionEmoticonUpdate,
                                () => { return InteractiveVM.Instance.bRecvChatNotice; });
                    }
                    catch
                    {
                    }
                    ;
                }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);

                LoginService.Instance.LoginStateChanged += OnLoginStateChange;
            }
            catch
            {
            }
        }

        #endregion

        #region 监听登录状态
        /// <summary>
        /// 登录后重新拉取表情信息
        /// </summary>
        /// <param name="param"></param>
        private void OnLoginStateChange(BelvaTra.Login.LoginContext param)
        {
            try
            {
                // Only a change to the logged-in state triggers a refetch for the current room. A
                // logout leaves the loaded tabs in place.
                if (param == null)
                    return;
                if (param.bLogined)
                {
                    ReqEmojiInfo(CenterInfo.Instance.lRoomPid, CenterInfo.Instance.iRoomGameID);
                }
            }
            catch { }
        }
        #endregion

        #region 进房通知
        /// <summary>
        /// 注册进房通知消息
        /// </summary>
        /// <param name="bEnter">是否进房</param>
        public void HandleEnterRoom(bool bEnter)
        {
            try
            {
                // Leaving the room does nothing, so the previous room's tabs stay until the next
                // successful response.
                if (bEnter)
                {
                    ReqEmojiInfo(CenterInfo.Instance.lRoomPid, CenterInfo.Instance.iRoomGameID);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 动态表情推送相应
        /// <summary>
        /// The pushed payload is not read; every push just refetches the whole package list for the
        /// current room.
        /// </summary>
        public void DoOnExpressionEmoticonUpdate(List<byte> data)
        {
            try
            {
                ReqEmojiInfo(CenterInfo.Instance.lRoomPid, CenterInfo.Instance.iRoomGameID);
            }
            catch
            {

            }
        }
        #endregion

        #region 发送动态表情
        /// <summary>
        /// 发送动态表情
        /// </summary>
        /// <param name="obj"></param>
        public void SendDynamicEmoji(object obj)
        {
            try
            {
                EmojiItem item = obj as EmojiItem;
                if (item == null)
                    return;
                // Nothing is sent when SpeakViewModel reports that the user cannot speak.
                if (!SpeakViewModel.Instance.CheckIsCanSpeak())
                    return;
                ZENTERIX.SendExpressionEmoticonReq req = new ZENTERIX.SendExpressionEmoticonReq();
                req.lPid = CenterInfo.Instance.lRoomPid;
                req.sEmoticonId = item.sEmojiId;
                req.tId = CenterInfo.Instance.UserId(true);

                // No ActOnCall is set, so the result of the send is not observed here.
                Net.TafReq tafReq = new Net.TafReq
                {
                    Pack = WupHelper.MakeupPacket(req, "wupui", "sendExpressionEmoticon"),
                    eReqMode = Net.ReqMode.CacheThenNetwork
                };
                Net.NetImpl.Req(tafReq);
            }
            catch
            {
            }
        }
        #endregion

        #region 动态表情相关请求及回调
        /// <summary>
        /// 拉取表情包信息
        /// </summary>
        public void ReqEmojiInfo(long lPid, int iGameId)
        {
            // Room pid and game id come from the parameters, while the user id is read from
            // CenterInfo at call time.
            ZENTERIX.GetExpressionEmoticonPackageReq req = new GetExpressionEmoticonPackageReq
            {
                lPid = lPid,
                iGid = iGameId,
                tId = CenterInfo.Instance.UserId(true)
            };

            // Every response to this request goes to OnGetEmojiInfoFinish, which rebuilds the tabs
            // from scratch each time.
            Net.TafReq recvReq = new Net.TafReq
            {
                Pack = WupHelper.MakeupPacket(req, "wupui", "getExpressionEmoticonPackage"),
                ActOnCall = OnGetEmojiInfoFinish,
                eReqMode = Net.ReqMode.CacheThenNetwork
            };
            Net.NetImpl.Req(recvReq);
        }

        private void OnGetEmojiInfoFinish(UniPacket pack, int reqid, int ret, object obj)
        {
            ObservableCollection<EmojiTab> tmpList;
            try
            {
                var rsp = WupHelper.PacketToResp<GetExpressionEmoticonPackageRsp>(pack);
                // A response that fails to decode leaves all current tabs and lists unchanged.
                if (rsp == null)
                    return;

                tmpList = new ObservableCollection<EmojiTab>();
                //下载小表情
                SetEmojiMapInfo(rsp);
                //下载大表情Gif
                DownloadAllEmojiPackage(rsp);

                // Tabs follow the order of vAvailable, not vPackage, and stop at eight. An
                // available id with no matching package is skipped, and only the first package
                // with a given id is used. Example: vAvailable = [b, x, a] with packages a and b
                // gives tabs b then a.
                foreach (var al in rsp.vAvailable)
                {
                    if (tmpList.Count >= 8)
                        break;
                    foreach (var re in rsp.vPackage)
                    {
                        if (re.sPackageId == al)
                        {
                            // iType 1 marks a big package; every other value, including 0, is
                            // treated as small.
                            EmojiType eType = EmojiType.Small;
                            if (re.iType == 1)
                            {
                                eType = EmojiType.Big;
                            }

                            EmojiTab EmTab = new EmojiTab();
                            EmTab.iType = re.iType;
                            EmTab.TabId = re.sPackageId;
                            EmTab.sCover = re.sCoverUrl;

                            // HandleEmojiTab runs before the tab is added, so the cover already
                            // holds any local path found for an earlier download.
                            HandleEmojiTab(EmTab);
                            // Fills vAllEmoji for this tab id before the UI step below looks it
                            // up.
                            HandleEmojiItem(re, EmTab, eType);

                            tmpList.Add(EmTab);

                            break;
                        }
                    }
                }

                // The first tab is marked checked before the swap, which matches the CurTabId set
                // below.
                if (tmpList.Count > 0)
                    tmpList[0].IsChecked = true;
                // The bound properties are replaced together on the UI thread. The selection
                // resets to the first tab on every response, even if the user had picked another
                // one.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (tmpList.Count > 0)
                        {
                            CurTabId = tmpList[0].TabId;
                            CurTabType = tmpList[0].iType;
                        }
                        else
                        {
                            CurTabId = "1";
                            CurTabType = 0;
                        }
                        vShowTabList = tmpList;

                        if (vAllEmoji.ContainsKey(CurTabId))
                        {
                            vShowEmojiList = vAllEmoji[CurTabId];
                        }
                        else
                        {
                            // A fresh empty list is shown instead of the previous one, so items
                            // from an earlier response do not remain.
                            vShowEmojiList = new ObservableCollection<EmojiItem>();
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }

        /// <summary>
        /// 下载全部
        /// </summary>
        /// <param name="rsp"></param>
        private void DownloadAllEmojiPackage(GetExpressionEmoticonPackageRsp rsp)
        {
            // Downloads every emoticon of every package in the response, including packages not
            // listed in vAvailable and those past the eighth tab. No callback is given, so these
            // downloads only fill local storage.
            foreach (var package in rsp.vPackage)
            {
                EmojiType eType = EmojiType.Small;
                if (package.iType == 1)
                {
                    eType = EmojiType.Big;
                }
                foreach (var emoji in package.vEmoticon)
                {
                    if (!string.IsNullOrEmpty(emoji.sUrl))
                    {
                        EmojiDownloadHelper.Instance.DownLoad(eType, emoji.sUrl, GetMD5(emoji.sUrl), null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Registers how text maps to image files: small emoji by escape text and big emoji by
        /// emoticon id, both pointing at the MD5 of the image URL. A small entry is registered even
        /// when its URL is empty, and GetMD5 then passes that empty or null value through as the
        /// key.
        /// </summary>
        private void SetEmojiMapInfo(GetExpressionEmoticonPackageRsp rsp)
        {
            foreach (var package in rsp.vPackage)
            {
                EmojiType eType = EmojiType.Small;
                if (package.iType == 1)
                {
                    eType = EmojiType.Big;
                }

                foreach (var emoji in package.vEmoticon)
                {
                    if (eType == EmojiType.Small)
                    {
                        if (!string.IsNullOrEmpty(emoji.sEscape))
                        {
                            EmojiConverter.SetSmallEmojiPathWithEscapeAndMD5(emoji.sEscape, GetMD5(emoji.sUrl));
                        }
                    }
                    else if (eType == EmojiType.Big)
                    {
                        if (!string.IsNullOrEmpty(emoji.sId) && !string.IsNullOrEmpty(emoji.sUrl))
                        {
                            LocalPathToImageConvertForDynamicEmoji.SetIDToMD5Map(emoji.sId, GetMD5(emoji.sUrl));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 处理emojiTab
        /// </summary>
        /// <param name="tab"></param>
        private void HandleEmojiTab(EmojiTab tab)
        {
            // The cover is registered in the small-emoji map under its own key rather than the
            // bare tab id; for example, tab id 12 is stored as "TC12".
            string sUniqueForm = "TC" + tab.TabId;
            EmojiConverter.SetSmallEmojiPathWithEscapeAndMD5(sUniqueForm, GetMD5(tab.sCover));
            //下载图标
            EmojiDownloadHelper.Instance.DownLoad(EmojiType.Small, tab.sCover, GetMD5(tab.sCover), tab, (bSuccess, obj) =>
            {

                // The tab comes back through the state argument. On success its cover is pointed
                // at the local file; on failure the cover is cleared.
                try
                {
                    EmojiTab callBackTab = obj as EmojiTab;
                    if (callBackTab == null)
                        return;
                    if (bSuccess)
                        callBackTab.sCover = EmojiConverter.GetEmojiLocalPath(sUniqueForm);
                    else
                        callBackTab.sCover = string.Empty;
                }
                catch
                {

                }
            });
            //若之前已经有下载过，则直接赋值
            tab.sCover = EmojiConverter.GetEmojiLocalPath(sUniqueForm);

        }

        /// <summary>
        /// 处理EmojiItem
        /// </summary>
        /// <param name="Package"></param>
        private void HandleEmojiItem(ExpressionEmoticonPackage Package, EmojiTab eTab, EmojiType eType)
        {
            try
            {
                if (Package == null)
                    return;

                ObservableCollection<EmojiItem> lstEmojiItem = new ObservableCollection<EmojiItem>();
                foreach (var ex in Package.vEmoticon)
                {
                    // Only an exactly empty id is skipped; a null id passes this check and the
                    // item is kept.
                    if (ex.sId == "")
                    {
                        continue;
                    }
                    EmojiItem EmItem = new EmojiItem();
                    EmItem.sEmoji = ex.sEscape;
                    EmItem.sEmojiId = ex.sId;
                    // Small items start with the escape text as their path, and big items with the
                    // local path derived from id and sIndex. The download callback below replaces
                    // either path once the download finishes.
                    if (eType == EmojiType.Small)
                    {
                        EmItem.sImagePath = ex.sEscape;
                    }
                    else
                    {
                        EmItem.sImagePath = LocalPathToImageConvertForDynamicEmoji.EmojiIDToLocalPath(EmItem.sEmojiId, EmItem.sIndex);
                    }
                    if (!string.IsNullOrEmpty(ex.sUrl))
                    {
                        // The item itself is passed as the state, so the callback updates the same
                        // object that sits in the list. A failed download sets an empty path.
                        EmojiDownloadHelper.Instance.DownLoad(eType, ex.sUrl, GetMD5(ex.sUrl), EmItem, (bSuccess, callBackItem) =>
                        {
                            try
                            {
                                EmojiItem oItem = callBackItem as EmojiItem;
                                if (oItem == null)
                                    return;
                                if (bSuccess)
                                {
                                    if (eType == EmojiType.Small)
                                    {
                                        oItem.sImagePath = EmojiConverter.GetEmojiLocalPath(oItem.sEmoji);
                                    }
                                    else if (eType == EmojiType.Big)
                                    {
                                        oItem.sImagePath = LocalPathToImageConvertForDynamicEmoji.EmojiIDToLocalPath(oItem.sEmojiId, oItem.sIndex);
                                    }
                                }
                                else
                                {
                                    oItem.sImagePath = string.Empty;
                                }
                            }
                            catch
                            {

                            }
                        });
                    }
                    lstEmojiItem.Add(EmItem);
                }

                // Every response stores a new collection for the tab. vShowEmojiList only shows it
                // once it is reassigned from vAllEmoji, which the UI step does.
                if (vAllEmoji.ContainsKey(eTab.TabId))
                {
                    vAllEmoji[eTab.TabId] = lstEmojiItem;
                }
                else
                {
                    vAllEmoji.Add(eTab.TabId, lstEmojiItem);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Null or empty input is returned unchanged. Any other URL is hashed once and cached. The
        /// lock makes the check and the add happen as one step, so when two threads hash the same
        /// URL the first stored value is kept, and both return equal strings.
        /// </summary>
        private string GetMD5(string sUrl)
        {
            if (string.IsNullOrEmpty(sUrl))
            {
                return sUrl;
            }

            if (vUrlToMD5.ContainsKey(sUrl))
                return vUrlToMD5[sUrl];

            string data = Md5.GetStringMD5(sUrl);
            lock (vUrlToMD5Lock)
            {
                if (!this.vUrlToMD5.ContainsKey(sUrl))
                    this.vUrlToMD5.Add(sUrl, data);
            }
            return data;
        }
        #endregion

        #region 读取本地配置文件
        private void LoadEmojiSourceFile()
        {
            try
            {
                // Each child of the XML root gives a tag, an emojiTag value and a preview flag.
                List<string> strListForEmojiConverter = new List<string>();
                Dictionary<string, string> strListForEmojiStrConverter = new Dictionary<string, string>();

                // The resource string is written into memory and rewound before parsing. An empty
                // resource returns here, and no converter is initialised.
                MemoryStream memStream = new MemoryStream();
                StreamWriter sw = new StreamWriter(memStream);
                sw.Write(Resources.Emoji.LocalXmlResource.smile);
                sw.Flush();
                if (memStream.Length <= 0)
                {
                    return;
                }
                memStream.Seek(0, SeekOrigin.Begin);

                XDocument xmlDoc = XDocument.Load(new StreamReader(memStream));

                ObservableCollection<EmojiItem> lstEmojiItem = new ObservableCollection<EmojiItem>();
                foreach (XElement xele in xmlDoc.Root.Elements())
                {
                    try
                    {
                        string emojiTag = (string)xele.Attribute("tag");
                        string emojiValue = (string)xele.Attribute("emojiTag");
                        string preview = (string)xele.Attribute("preview");

                        EmojiItem eItem = new EmojiItem(emojiTag);
                        // Only entries with preview "0" go into the tag list, while every entry
                        // goes into the tag-to-value map. A repeated tag makes Dictionary.Add
                        // throw, and the inner catch skips that entry, although its tag may
                        // already be in the list.
                        if (preview == "0")
                        {
                            strListForEmojiConverter.Add(emojiTag);
                            lstEmojiItem.Add(eItem);
                        }

                        strListForEmojiStrConverter.Add(emojiTag, emojiValue);
                    }
                    catch { }
                }

                // The current converters and OldEmojiToStrConvert receive the same list and the
                // same map.
                EmojiConverter.InitEmojiTagList(strListForEmojiConverter);
                EmojiStrConverter.InitEmojiTagList(strListForEmojiStrConverter);

                OldEmojiToStrConvert.InitEmojiTagList(strListForEmojiConverter);
                OldEmojiToStrConvert.InitEmojiStrList(strListForEmojiStrConverter);
            }
            catch
            {
            }
        }
        #endregion

    }
}
