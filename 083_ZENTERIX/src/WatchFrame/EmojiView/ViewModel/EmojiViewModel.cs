/*
 * View-model state for the emoji pop-up. A singleton EmojiViewModel requests the emoticon package
 * list for the current room whenever a login succeeds or an update notice arrives. The reply
 * registers URL-hash mappings with the converters, starts image downloads, and builds one tab and
 * one EmojiItem list per available package. vAllEmoji maps each tab id to its list, and the tab
 * command swaps vShowEmojiList to the chosen entry. Init separately parses the bundled smile XML
 * on a worker thread to seed the text converters. Big emoji are sent only after an IsCanSpeak
 * query answers true.
 */
using System;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Collections.Generic;
using Zenterix.WatchFrame.EmojiView;
using Zenterix.WatchFrame.EmojiView.Resources;
using Wup;
using Zenterix.MessageBus.CmdNet;
using Zenterix.Converter;
using Zenterix.MessageBus.CmdSpeak;
using System.IO;
using System.Xml.Linq;
using Zenterix.Utility.DebugInfo;
using System.Threading;
using System.Windows.Threading;
using SevenZip;
using GalaSoft.MvvmLight.Threading;
using System.Security.Cryptography;
using System.Text;
using MsgBus;

namespace Zenterix.WatchFrame.EmojiView.ViewModel
{
    #region EmojiItem
    /// <summary>
    /// One emoji cell. sEmoji is the escape text, sEmojiId the server id, and sImagePath the
    /// notifying image source the view binds to. sEmojiId and sIndex are plain fields, not
    /// properties, so they cannot be bound.
    /// </summary>
    public class EmojiItem : ViewModelBase
    {
        #region Property
        public string sEmoji { get; set; }
        public string sEmojiId = "";
        public string sIndex = "default";

        private string _sImagePath = "";
        public string sImagePath
        {
            get
            {
                return this._sImagePath;
            }
            set
            {
                // Set raises PropertyChanged only when the value differs, so a download callback
                // that assigns a new local path refreshes the bound image.
                this.Set(()=> sImagePath,ref _sImagePath, value);
            }
        }
        #endregion //Property

        #region ConstructFunc
        public EmojiItem(string emoji)
        {
            this.sEmoji = emoji;
        }

        public EmojiItem()
        {
        }
        #endregion //ConstructFunc
    }
    #endregion //EmojiItem

    #region EmojiTab
    /// <summary>
    /// One tab header. TabId is the package id and the key into vAllEmoji, and iType 1 marks a
    /// big-emoji package. sCover first holds the cover URL and is then replaced by a local path, or
    /// by an empty string when the cover download fails.
    /// </summary>
    public class EmojiTab : ViewModelBase
    {
        #region Property
        private string _sCover = "";
        public string sCover
        {
            get
            {
                return _sCover;
            }
            set
            {
                this.Set(()=>sCover,ref _sCover, value);
            }
        }

        private int _iType = 0;
        public int iType
        {
            get
            {
                return _iType;
            }
            set
            {
                this.Set(()=>iType,ref _iType, value);
            }
        }

        private bool _IsChecked = false;
        public bool IsChecked
        {
            get
            {
                return _IsChecked;
            }
            set
            {
                this.Set(()=>IsChecked, ref _IsChecked, value);
            }
        }

        /// <summary>
        /// The default "1" matches the CurTabId fallback used when a response yields no tabs.
        /// </summary>
        private string _TabId = "1";
        public string TabId
        {
            get
            {
                return _TabId;
            }
            set
            {
                this.Set(()=>TabId, ref _TabId, value);
            }
        }
        #endregion //Property

        #region ConstructFunc
        public EmojiTab()
        {
        }
        #endregion //ConstructFunc
    }
    #endregion //EmojiTab

    #region EmojiViewModel
    public class EmojiViewModel : ViewModelBase
    {
        #region Instance
        private static EmojiViewModel _instance = null;
        private static object LockInstance = new object();
        /// <summary>
        /// Lazy creation with a double null check. The outer test skips the lock once the instance
        /// exists. The inner test stops two threads that both passed the outer test from each
        /// constructing one.
        /// </summary>
        public static EmojiViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new EmojiViewModel();
                    }
                }
            }
            return _instance;
        }
        #endregion //Instance

        #region Property
        /// <summary>
        /// CurTabId and CurTabType mirror the selected tab; both the tab command and each package
        /// response set them.
        /// </summary>
        private string _CurTabId = "1";

        public string CurTabId
        {
            get
            {
                return _CurTabId;
            }
            set
            {
                this.Set(()=> CurTabId,ref _CurTabId, value);
            }
        }

        private int _CurTabType = 0;
        public int CurTabType
        {
            get
            {
                return _CurTabType;
            }
            set
            {
                this.Set(()=>CurTabType,ref _CurTabType, value);
            }
        }

        /// <summary>
        /// Room pid and game id of the last request, kept so a retry after a null reply repeats the
        /// same request.
        /// </summary>
        private long lCurPid = 0;
        private int iCurGameId = 0;

        private ObservableCollection<EmojiItem> _vShowEmojiList = new ObservableCollection<EmojiItem>();
        public ObservableCollection<EmojiItem> vShowEmojiList
        {
            get
            {
                return this._vShowEmojiList;
            }
            set
            {
                this.Set(()=>vShowEmojiList,ref _vShowEmojiList, value);
            }
        }

        /// <summary>
        /// Keyed by TabId. HandleEmojiItem replaces entries with fresh collections, and the
        /// dictionary itself raises no change notice, so the view only sees new items when
        /// vShowEmojiList is reassigned.
        /// </summary>
        private Dictionary<string, ObservableCollection<EmojiItem>> _vAllEmoji = new Dictionary<string, ObservableCollection<EmojiItem>>();
        public Dictionary<string, ObservableCollection<EmojiItem>> vAllEmoji
        {
            get
            {
                return this._vAllEmoji;
            }
            set
            {
                this.Set(()=>vAllEmoji,ref _vAllEmoji, value);
            }
        }

        private ObservableCollection<EmojiTab> _vShowTabList = new ObservableCollection<EmojiTab>();
        public ObservableCollection<EmojiTab> vShowTabList
        {
            get
            {
                return this._vShowTabList;
            }
            set
            {
                this.Set(()=> vShowTabList,ref _vShowTabList, value);
            }
        }

        #endregion //Property

        #region RelayCommand
        private RelayCommand<object> _TabClickCommand;
        public RelayCommand<object> TabClickCommand
        {
            get
            {
                // Created once on first access. The parameter is the clicked tab; anything else
                // does nothing. Id and type always change, but the list only switches when
                // vAllEmoji holds that id, so otherwise the previous tab's emoji stay visible.
                return _TabClickCommand ?? (_TabClickCommand = new RelayCommand<object>(
                 (obj) =>
                 {
                     try
                     {
                         EmojiTab oEmojiTab = obj as EmojiTab;
                         if (oEmojiTab == null)
                         {
                             return;
                         }
                         this.CurTabId = oEmojiTab.TabId;
                         this.CurTabType = oEmojiTab.iType;
                         if (this.vAllEmoji.ContainsKey(this.CurTabId))
                         {
                             this.vShowEmojiList = this.vAllEmoji[this.CurTabId];
                         }
                     }
                     catch (Exception)
                     {
                     }
                 }));
            }
        }
        #endregion //RelayCommand

        #region ConstructFunc
        private EmojiViewModel()
        {
            try
            {
                // Hooked in the private constructor, so from the first Instance call on, each
                // successful login requests packages for the room CenterInfo reports.
                CenterInfo.Instance().ActLoginState += OnCallLoginStateChange;
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// uri and data are not read; any update notice just triggers a full re-request for the
        /// current room.
        /// </summary>
        public void DoOnExpressionEmoticonUpdate(long uri, List<byte> data)
        {
            try
            {
                this.ReqEmojiInfo(CenterInfo.Instance().lRoomPid, CenterInfo.Instance().iRoomGameID);
            }
            catch
            { 
                
            }
        }

        private void OnCallLoginStateChange(long lUid, bool bLogin)
        {
            try
            {
                if (bLogin)
                {
                    this.ReqEmojiInfo(CenterInfo.Instance().lRoomPid, CenterInfo.Instance().iRoomGameID);
                }
            }
            catch
            { 
                
            }
        }

        /// <summary>
        /// Parses the smile XML resource. Every root child gives a tag (escape text), an emojiTag
        /// and a preview flag. Entries with preview "0" form the ordered tag list, and every entry
        /// goes into the escape-to-emojiTag map. Both collections then seed EmojiConverter,
        /// EmojiStrConverter and OldEmojiToStrConvert.
        /// </summary>
        private void loadEmojiSourceFile()
        {
            try
            {
                List<string> vList = new List<string>();
                Dictionary<string, string> vUniqueFormToEscape = new Dictionary<string, string>();
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                System.IO.StreamWriter writer = new System.IO.StreamWriter(memoryStream);
                // The resource string is written to a memory stream and read back. An empty
                // resource gives zero length, so loading stops before XDocument.Load would fail.
                writer.Write(xmlResources.smile);
                writer.Flush();
                if (memoryStream.Length <= 0)
                {
                    return;
                }
                // The writer left the position at the end, so it must be rewound or the reader
                // would see nothing.
                memoryStream.Seek(0, SeekOrigin.Begin);
                System.IO.StreamReader reader = new System.IO.StreamReader(memoryStream);
                System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Load(reader);

                ObservableCollection<EmojiItem> vTmpShowList = new ObservableCollection<EmojiItem>();
                foreach (XElement e in doc.Root.Elements())
                {
                    try
                    {
                        string escape = (string)e.Attribute("tag");
                        string emojiTag = (string)e.Attribute("emojiTag");
                        string sPreview = (string)e.Attribute("preview");
                        EmojiItem oEmojiItem = new EmojiItem(escape);
                        if (sPreview == "0")
                        {
                            vList.Add(escape);
                            vTmpShowList.Add(oEmojiItem);
                        }

                        // Add throws on a repeated tag. The inner catch logs it and skips only
                        // that element, so the first emojiTag wins; a repeated preview tag still
                        // lands in vList twice because vList.Add ran first.
                        vUniqueFormToEscape.Add(escape, emojiTag);
                    }
                    catch (Exception ee)
                    {
                        DebugView.WriteLine(ee.Message);
                    }
                }
                EmojiConverter.InitEmojiTagList(vList);
                EmojiStrConverter.InitEmojiTagList(vUniqueFormToEscape);

                OldEmojiToStrConvert.InitEmojiTagList(vList);
                OldEmojiToStrConvert.InitEmojiStrList(vUniqueFormToEscape);
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
            }
        }
        
        public void Init()
        {
            try
            {
                // The XML load runs on its own thread so the window constructor returns at once.
                // Nothing waits for it, so the converters stay unseeded until it finishes.
                System.Threading.Thread thd = new Thread(()=> 
                { 
                    this.loadEmojiSourceFile(); 
                    return; 
                });
                thd.Start();
            }
            catch(Exception ee)
            {
                DebugView.WriteLine(ee.Message);
            }
        }
        #endregion //ConstructFunc

        #region SendEmoji
        /// <summary>
        /// Builds a getExpressionEmoticonPackage request for the given room and user, and records
        /// pid and game id for a retry. It sends the request through the network bus with
        /// OnReqEmoticonPackage as the reply callback.
        /// </summary>
        public void ReqEmojiInfo(long pid, int gameid)
        {
            ZENTERIX.GetExpressionEmoticonPackageReq Req = new ZENTERIX.GetExpressionEmoticonPackageReq();
            Req.lPid = pid;
            Req.iGid = gameid;
            Req.tId = CenterInfo.Instance().UserId(true);

            lCurPid = pid;
            iCurGameId = gameid;

            TafReq tafreq = new TafReq();
            tafreq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetExpressionEmoticonPackageReq>(Req
                                                                    , "wupui", "getExpressionEmoticonPackage");
            tafreq.act += this.OnReqEmoticonPackage;
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafreq);
        }

        /// <summary>
        /// Allows exactly one retry in a row. A null packet retries only while this is true and
        /// clears it, and any non-null packet sets it again. Example: null, then retry, then null
        /// again, and it stops; a later success rearms it.
        /// </summary>
        bool bFailAndReqOneMore = true;
        void OnReqEmoticonPackage(UniPacket packet)
        {
            try
            {
                if (packet == null)
                {
                    if (bFailAndReqOneMore)
                    {
                        bFailAndReqOneMore = false;
                        this.ReqEmojiInfo(lCurPid, iCurGameId);
                    }
                    return;
                }
                bFailAndReqOneMore = true;
                ZENTERIX.GetExpressionEmoticonPackageRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetExpressionEmoticonPackageRsp>(packet);
                ObservableCollection<EmojiTab> tmpList = new ObservableCollection<EmojiTab>();

                // When the reply cannot be decoded, nothing changes on screen and the previous
                // tabs stay.
                if (rsp == null)
                {
                    return;
                }
                // Mappings are registered before tabs and items are built, so the id or escape to
                // hash entries exist when HandleEmojiItem and HandleEmojiTab ask the converters
                // for local paths.
                SetEmojiMapInfo(rsp);
                DownloadAllEmojiPackage(rsp);

                // Tabs follow the order of vAvailable, capped at 8. Each id is matched to the
                // first package in vPackage with that id, and ids with no match are skipped.
                // Packages not listed still get mappings and downloads, but no tab.
                foreach (string sPackageId in rsp.vAvailable)
                {
                    if (tmpList.Count >= 8)
                    {
                        break;
                    }
                    foreach (ZENTERIX.ExpressionEmoticonPackage package in rsp.vPackage)
                    {
                        if (package.sPackageId == sPackageId)
                        {
                            EmojiType eType = EmojiType.Small;
                            // iType 1 marks a big-emoji package; every other value is treated as
                            // small.
                            if (package.iType == 1)
                            {
                                eType = EmojiType.Big;
                            }
                            EmojiTab eTab = new EmojiTab();
                            eTab.iType = package.iType;
                            eTab.TabId = package.sPackageId;
                            eTab.sCover = package.sCoverUrl;
                            HandleEmojiTab(eTab);
                            HandleEmojiItem(package, eTab, eType);

                            tmpList.Add(eTab);
                            break;
                        }
                    }
                }
                if (tmpList.Count > 0)
                {
                    // The first tab is marked checked before the UI switch so its header shows as
                    // selected.
                    tmpList[0].IsChecked = true;
                }
                // The bound properties are changed on the UI dispatcher. With no tabs, the
                // selection falls back to id "1" and type 0, and the list is empty unless
                // vAllEmoji already holds key "1" from an earlier reply.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (tmpList.Count > 0)
                    {
                        this.CurTabId = tmpList[0].TabId;
                        this.CurTabType = tmpList[0].iType;
                    }
                    else
                    {
                        this.CurTabId = "1";
                        this.CurTabType = 0;
                    }
                    this.vShowTabList = tmpList;
                    if (this.vAllEmoji.ContainsKey(this.CurTabId))
                    {
                        this.vShowEmojiList = this.vAllEmoji[CurTabId];
                    }
                    else
                    {
                        this.vShowEmojiList = new ObservableCollection<EmojiItem>();
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// For every package, including ones without a tab, maps each emoticon to the MD5 of its
        /// image URL. Small ones are keyed by escape text and big ones by id. Small items without
        /// escape text, and big items missing an id or a URL, are skipped.
        /// </summary>
        private void SetEmojiMapInfo(ZENTERIX.GetExpressionEmoticonPackageRsp rsp)
        {
            foreach (ZENTERIX.ExpressionEmoticonPackage package in rsp.vPackage)
            {
                EmojiType eType = EmojiType.Small;
                if (package.iType == 1)
                {
                    eType = EmojiType.Big;
                }
                foreach (ZENTERIX.ExpressionEmoticon item in package.vEmoticon)
                {
                    if (eType == EmojiType.Small)
                    {
                        if (!String.IsNullOrEmpty(item.sEscape))
                        {
                            EmojiConverter.SetSmallEmojiPathWithEscapeAndMD5(item.sEscape, GetMD5(item.sUrl));
                        }
                    }
                    else if (eType == EmojiType.Big)
                    {
                        if (!String.IsNullOrEmpty(item.sId) && !String.IsNullOrEmpty(item.sUrl))
                        {
                            LocalPathToImageConvertForDynamicEmoji.SetIDToMD5Map(item.sId, GetMD5(item.sUrl));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers the cover under "TC" plus the tab id (tab 12 gives "TC12") in the small-emoji
        /// map, then downloads it with the tab as state. The callback sets sCover to the resolved
        /// local path, or blanks it on failure.
        /// </summary>
        private void HandleEmojiTab(EmojiTab tab)
        {
            string uniqueForm = "TC" + tab.TabId;
            EmojiConverter.SetSmallEmojiPathWithEscapeAndMD5(uniqueForm, GetMD5(tab.sCover));

            DownloadHelper.Instance().DownLoad(EmojiType.Small, tab.sCover, GetMD5(tab.sCover), tab,
                (bool bSuccess, object obj) =>
                {
                    try
                    {
                        EmojiTab oTab = obj as EmojiTab;
                        if (oTab == null)
                        {
                            return;
                        }
                        if (bSuccess)
                        {
                            oTab.sCover = EmojiConverter.GetEmojiLocalPath(uniqueForm);
                        }
                        else
                        {
                            oTab.sCover = "";
                        }
                    }
                    catch
                    {
                    }
                });

            // This runs after the URL has already been hashed and passed to DownLoad; moving it
            // earlier would hand the local path to the download instead of the cover URL.
            tab.sCover = EmojiConverter.GetEmojiLocalPath(uniqueForm);
        }

        /// <summary>
        /// Starts a download, with no state or callback, for each non-empty emoticon URL in every
        /// package, so images of packages without a tab are fetched too.
        /// </summary>
        private void DownloadAllEmojiPackage(ZENTERIX.GetExpressionEmoticonPackageRsp rsp)
        {
            foreach (ZENTERIX.ExpressionEmoticonPackage package in rsp.vPackage)
            {
                EmojiType eType = EmojiType.Small;
                if (package.iType == 1)
                {
                    eType = EmojiType.Big;
                }
                foreach (ZENTERIX.ExpressionEmoticon item in package.vEmoticon)
                {
                    if (!String.IsNullOrEmpty(item.sUrl))
                    {
                        DownloadHelper.Instance().DownLoad(eType, item.sUrl, GetMD5(item.sUrl), null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a tab's item list and drops emoticons whose sId is empty. At first, small items
        /// use their escape text as the image path and big ones the local path from id and sIndex.
        /// Each item with a URL is downloaded with itself as state, and the callback resets
        /// sImagePath to the resolved path, or to empty on failure.
        /// </summary>
        private void HandleEmojiItem(ZENTERIX.ExpressionEmoticonPackage Package, EmojiTab eTab, EmojiType eType)
        {
            try
            {
                if (Package == null)
                {
                    return;
                }
                ObservableCollection<EmojiItem> vTmpDic = new ObservableCollection<EmojiItem>();
                foreach (ZENTERIX.ExpressionEmoticon oemoji in Package.vEmoticon)
                {
                    if (oemoji.sId == "")
                    {
                        continue;
                    }
                    EmojiItem eItem = new EmojiItem() { sEmoji=oemoji.sEscape, sEmojiId=oemoji.sId };
                    if (eType == EmojiType.Small)
                    {
                        eItem.sImagePath = oemoji.sEscape;
                    }else
                    {
                        eItem.sImagePath = LocalPathToImageConvertForDynamicEmoji.EmojiIDToLocalPath(eItem.sEmojiId, eItem.sIndex);
                    }

                    if (!String.IsNullOrEmpty(oemoji.sUrl))
                    {
                        DownloadHelper.Instance().DownLoad(eType, oemoji.sUrl, GetMD5(oemoji.sUrl), eItem, (bool bSuccess, object callBackItem) =>
                        {
                            try
                            {
                                EmojiItem oItem = callBackItem as EmojiItem;
                                if (oItem == null)
                                {
                                    return;
                                }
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
                                    oItem.sImagePath = "";
                                }
                            }
                            catch
                            { }
                        });
                    }
                    vTmpDic.Add(eItem);
                }
                // Replacing rather than adding keeps one list per TabId across repeated replies,
                // since Add would throw on an existing key.
                if (this.vAllEmoji.ContainsKey(eTab.TabId))
                {
                    this.vAllEmoji[eTab.TabId] = vTmpDic;
                }
                else
                {
                    this.vAllEmoji.Add(eTab.TabId, vTmpDic);
                }
            }
            catch (Exception)
            {
            }
        }

        private Dictionary<string, string> vUrlToMD5 = new Dictionary<string, string>();
        private object vUrlToMD5Lock = new object();
        /// <summary>
        /// Returns the lowercase hex MD5 of the URL's UTF-8 bytes, 32 characters long, with each
        /// byte written as two digits (byte 0x0A gives "0a"). Null or empty input is returned
        /// unchanged. Results are cached, and the check inside the lock keeps a concurrent insert
        /// of the same URL from making Add throw.
        /// </summary>
        private  string GetMD5(string sUrl)
        {
            if (String.IsNullOrEmpty(sUrl))
            {
                return sUrl;
            }
            if (vUrlToMD5.ContainsKey(sUrl))
            {
                return vUrlToMD5[sUrl];
            }
            MD5CryptoServiceProvider md5CSP = new MD5CryptoServiceProvider();
            byte[] md5byte = md5CSP.ComputeHash(System.Text.Encoding.UTF8.GetBytes(sUrl));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < md5byte.Length; i++)
            {
                sb.Append(md5byte[i].ToString("x2"));
            }
            lock (vUrlToMD5Lock)
            {
                if (!vUrlToMD5.ContainsKey(sUrl))
                {
                    vUrlToMD5.Add(sUrl, sb.ToString());
                }
            }
            return sb.ToString();
        }
        #endregion //SendEmoji

        #region SendDynamicEmoji
        /// <summary>
        /// Sends a big emoji. It posts an IsCanSpeak message, and only when its callback reports
        /// true does it send sendExpressionEmoticon with the room pid, the item's sEmojiId and the
        /// user id. The request has no reply callback, and non-EmojiItem arguments are ignored.
        /// </summary>
        public void SendDynamicEmoji(object obj)
        {
            EmojiItem item = obj as EmojiItem;
            if (item == null)
            {
                return;
            }
            IsCanSpeak oIsCanSpeak = new IsCanSpeak()
            {   act = (bool bCanSpeak) =>
                {
                    if (bCanSpeak)
                    {
                        try
                        {
                            ZENTERIX.SendExpressionEmoticonReq Req = new ZENTERIX.SendExpressionEmoticonReq();
                            Req.lPid = CenterInfo.Instance().lRoomPid;
                            Req.sEmoticonId = item.sEmojiId;
                            Req.tId = CenterInfo.Instance().UserId(false);
                            TafReq tafreq = new TafReq();
                            tafreq.Pack = WupHelper.MakeupPacket<ZENTERIX.SendExpressionEmoticonReq>(Req
                                                          , "wupui", "sendExpressionEmoticon");
                            Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafreq);                            
                        }
                        catch
                        {
                        }
                    }
                }
            };
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(oIsCanSpeak);
        }
        #endregion //SendDynamicEmoji
    }
    #endregion //EmojiViewModel
}
