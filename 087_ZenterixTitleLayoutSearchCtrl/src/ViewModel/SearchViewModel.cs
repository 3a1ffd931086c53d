using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight;
using Wup;
using ZENTERIX;
using Zenterix.TitleLayout.SearchCtrl.Model;
using Zenterix.TitleLayout.SearchCtrl.xml;
using Zenterix.Utility.DebugInfo;

namespace Zenterix.TitleLayout.SearchCtrl.ViewModel
{
    /// <summary>
    /// Behind the search box: the search history (kept in LocalSearchRecord.xml after each change),
    /// the suggestions for the typed text (liveui getAssociateKeyWord), the hot words
    /// (getFinalHotKeywords) and the hot word shown as the box's hint, changed every 30 s.
    /// </summary>
    public class SearchViewModel : ViewModelBase
    {
        private static SearchViewModel _instance = null;
        private static readonly object LockInstance = new object();

        public static SearchViewModel Instance()
        {
            if (null == _instance)
            {
                lock (LockInstance)
                {
                    if (null == _instance)
                    {
                        _instance = new SearchViewModel();
                    }
                }
            }
            return _instance;
        }

        private readonly XmlFunc _xmlFunc;

        private ObservableCollection<string> _searchRecord = new ObservableCollection<string>();
        public ObservableCollection<string> SearchRecord
        {
            get => _searchRecord;
            set => Set(nameof(SearchRecord), ref _searchRecord, value);
        }

        private List<ColorTextModel> _associateWordWithColor = new List<ColorTextModel>();
        public List<ColorTextModel> AssociateWordWithColor
        {
            get => _associateWordWithColor;
            set => Set(nameof(AssociateWordWithColor), ref _associateWordWithColor, value);
        }

        private ObservableCollection<HotKeyWithIndex> _hotKeyWord = new ObservableCollection<HotKeyWithIndex>();
        public ObservableCollection<HotKeyWithIndex> HotKeyWord
        {
            get => _hotKeyWord;
            set => Set(nameof(HotKeyWord), ref _hotKeyWord, value);
        }

        private string _hotKeyShowInSearchCtrl = "";
        public string HotKeyShowInSearchCtrl
        {
            get => _hotKeyShowInSearchCtrl;
            set => Set(nameof(HotKeyShowInSearchCtrl), ref _hotKeyShowInSearchCtrl, value);
        }

        /// <summary>
        /// Changes the box's hint every 30 s; the box stops it while its popup is open.
        /// </summary>
        public System.Timers.Timer RefreshHotKey = new System.Timers.Timer(30000);
        private int _hotKeyShowingIndex;

        private SearchViewModel()
        {
            RefreshHotKey.Elapsed += (s, e) => ShowHotKeyInSearchCtrl();
            _xmlFunc = new XmlFunc();
            if (_xmlFunc.InitializeSearchSetting() && _xmlFunc.searchRecordSetting.vSearch != null)
            {
                SearchRecord = new ObservableCollection<string>(_xmlFunc.searchRecordSetting.vSearch);
            }
        }

        /// <summary>
        /// Puts the keyword first; one already there moves up, and beyond 10 the oldest goes.
        /// </summary>
        public void insertRecord(string keyword)
        {
            try
            {
                if (keyword.Length <= 0)
                {
                    return;
                }
                if (SearchRecord.Contains(keyword))
                {
                    SearchRecord.Remove(keyword);
                }
                else if (SearchRecord.Count > 9)
                {
                    SearchRecord.RemoveAt(SearchRecord.Count - 1);
                }
                SearchRecord.Insert(0, keyword);
                SaveSearchRecord();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        public void DeleteRecord(string keyword)
        {
            try
            {
                if (keyword.Length <= 0 || !SearchRecord.Remove(keyword))
                {
                    return;
                }
                SaveSearchRecord();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        public void DeleteAllRecord()
        {
            SearchRecord = new ObservableCollection<string>();
            SaveSearchRecord();
        }

        private void SaveSearchRecord()
        {
            _xmlFunc.searchRecordSetting.vSearch = SearchRecord.ToList();
            _xmlFunc.SaveToXmlFile(WupHelper.RspToBase64(_xmlFunc.searchRecordSetting));
        }

        /// <summary>
        /// A non-empty keyword asks its suggestions, an empty one the hot words; null sends nothing.
        /// </summary>
        public void GetAssociateAndHotKeyWord(string _keyWord)
        {
            try
            {
                if (_keyWord == null)
                {
                    return;
                }
                var pk = new global::Zenterix.MessageBus.CmdNet.TafReq();
                if (_keyWord != "")
                {
                    pk.Pack = WupHelper.MakeupPacket<GetAssociateKeyWordReq>(new GetAssociateKeyWordReq { sKeyWord = _keyWord }, "liveui", "getAssociateKeyWord");
                    pk.act = OnAssociateKeyWord;
                }
                else
                {
                    pk.Pack = new UniPacket();
                    pk.Pack.ServantName = "liveui";
                    pk.Pack.FuncName = "getFinalHotKeywords";
                    pk.act = OnHotKeyWord;
                }
                global::Zenterix.MessageBus.NetImpl.Impl.NetRequest(pk);
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        private void OnAssociateKeyWord(UniPacket pk)
        {
            try
            {
                var rsp = WupHelper.PacketToResp<GetAssociateKeyWordRsp>(pk);
                if (rsp == null || rsp.vAssociateWordWithType == null)
                {
                    return;
                }
                AssociateWordWithColor = rsp.vAssociateWordWithType.Take(10).Select(w => new ColorTextModel
                {
                    text = w.sAssociateWord,
                    iWordType = w.iWordType,
                    lId = w.lId,
                    lPid = w.lPid
                }).ToList();
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        private void OnHotKeyWord(UniPacket pk)
        {
            try
            {
                var rsp = WupHelper.PacketToResp<SMGetFinalHotKeywordsRsp>(pk);
                if (rsp == null || rsp.vHotKeys == null)
                {
                    return;
                }
                var hotKeys = new ObservableCollection<HotKeyWithIndex>();
                for (int i = 0; i < rsp.vHotKeys.Count && i < 10; i++)
                {
                    var item = new HotKeyWithIndex { Index = i + 1, HotKey = rsp.vHotKeys[i] };
                    if (rsp.vHotKeyWithType != null && i < rsp.vHotKeyWithType.Count)
                    {
                        item.iWordType = rsp.vHotKeyWithType[i].iWordType;
                        item.lId = rsp.vHotKeyWithType[i].lId;
                        item.lPid = rsp.vHotKeyWithType[i].lPid;
                    }
                    hotKeys.Add(item);
                }
                HotKeyWord = hotKeys;
                // The hint starts turning with the first list, or after an empty one stopped it.
                if (HotKeyShowInSearchCtrl == "")
                {
                    ShowHotKeyInSearchCtrl();
                    RefreshHotKey.Start();
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        private void ShowHotKeyInSearchCtrl()
        {
            if (HotKeyWord.Count < 1)
            {
                HotKeyShowInSearchCtrl = "";
                RefreshHotKey.Stop();
                return;
            }
            _hotKeyShowingIndex %= HotKeyWord.Count;
            HotKeyShowInSearchCtrl = HotKeyWord[_hotKeyShowingIndex].HotKey;
            _hotKeyShowingIndex++;
        }

        /// <summary>
        /// Reports a click on a history or hot word with its 1-based place in its list (1 when not found).
        /// </summary>
        public void ReportClickEvent(string ground, string key)
        {
            int pos = -1;
            if (ground == "History")
            {
                pos = SearchRecord.IndexOf(key);
            }
            else if (ground == "HotSearch")
            {
                pos = HotKeyWord.ToList().FindIndex(h => h.HotKey == key);
            }
            global::Zenterix.MessageBus.CommImpl.Impl.PostMessage(new global::Zenterix.MessageBus.CmdReport.ClickEvent
            {
                sEventKey = "Audience/TopColumn/SearchBar/" + ground + "/No" + (pos < 0 ? 1 : pos + 1)
            });
        }
    }
}
