using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using ZENTERIX;
using Zenterix.Converter.Utility;
using Zenterix.EntryPoints.Common;
using Zenterix.JiaoYouModuleEntry.ViewModel;
using Zenterix.MessageBus.CmdAutoStart;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdWin;
using Zenterix.RoomProtocal;
using Zenterix.ViewFrame.HomePageEx.Model;
using MsgBus;
using MsgBus.LocalComm;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Wup;

namespace Zenterix.ViewFrame.HomePageEx.ViewModel
{
    public class HomePageExViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Margin on each side of a tag button; it is doubled to get the gap each button needs when
        /// the width-change handler works out how many buttons fit.
        /// </summary>
        private static int kTagItemLeftMargin = 10;
        /// <summary>
        /// Upper limit for the computed tag button width, so a few tags in a wide bar don't stretch
        /// to fill it.
        /// </summary>
        private static int kTagItemMaxWidth = 130;
        /// <summary>
        /// Minimum width of one live item, used only to work out how many items fit in the strip.
        /// </summary>
        private static int kTagGameLiveMinWidth = 230;
        /// <summary>
        /// Upper limit for the computed live item width.
        /// </summary>
        private static int kTagGameLiveMaxWidth = 280;

        /// <summary>
        /// Retry limit for the three live-list requests, which share _iTagLiveListTryCount:
        /// failures push the count to 1 and 2 and each retries, while the third failure reaches 3
        /// and stops, so three attempts at most are made in total.
        /// </summary>
        private static int kMaxTryCount = 3;

        /// <summary>
        /// Base address for the competition list request; the constructor replaces it when the
        /// network layer reports a test environment.
        /// </summary>
        private string _sCompetitionNetReqDomain = "http://www.live-portal.example";

        /// <summary>
        /// Lock object for the double-checked creation in Instance().
        /// </summary>
        private static object lockInstance = new object();
        #region 游戏页面三级菜单
        /// <summary>
        /// Width of each tag button, recomputed by AdjustGameTagShowCountOnListWidthChange from the
        /// bar width and the number of visible tags.
        /// </summary>
        private int _iGameTagControlWidth = 100;
        public int iGameTagControlWidth
        {
            get { return _iGameTagControlWidth; }
            set { Set("iGameTagControlWidth", ref _iGameTagControlWidth, value); }
        }
        /// <summary>
        /// Width of an unselected live item, recomputed from the strip width in
        /// AdjustTagGameLiveShowCountOnListWidthChange.
        /// </summary>
        private int _iGameTagLiveRadioWidth = 234;
        public int iGameTagLiveRadioWidth
        {
            get { return _iGameTagLiveRadioWidth; }
            set { Set("iGameTagLiveRadioWidth", ref _iGameTagLiveRadioWidth, value); }
        }
        /// <summary>
        /// Width of the selected live item. It is recomputed as the normal width plus twice the
        /// difference in left margins, so the selected item grows into its smaller margin without
        /// shifting its neighbours.
        /// </summary>
        private int _iGameTagLiveRadioSelectedWidth = 240;
        public int iGameTagLiveRadioSelectedWidth
        {
            get { return _iGameTagLiveRadioSelectedWidth; }
            set { Set("iGameTagLiveRadioSelectedWidth", ref _iGameTagLiveRadioSelectedWidth, value); }
        }
        /// <summary>
        /// Margin of an unselected live item; its left value, doubled, is the gap each item needs
        /// when counting how many fit.
        /// </summary>
        private Thickness _TagGameLiveNormalMargin = new Thickness(7, 6, 7, 6);
        public Thickness TagGameLiveNormalMargin
        {
            get { return _TagGameLiveNormalMargin; }
            set { Set("TagGameLiveNormalMargin", ref _TagGameLiveNormalMargin, value); }
        }

        /// <summary>
        /// Smaller margin of the selected live item, which pairs with
        /// iGameTagLiveRadioSelectedWidth so the item's outer footprint stays the same.
        /// </summary>
        private Thickness _TagGameLiveSelectedMargin = new Thickness(2, 6, 2, 6);
        public Thickness TagGameLiveSelectedMargin
        {
            get { return _TagGameLiveSelectedMargin; }
            set { Set("TagGameLiveSelectedMargin", ref _TagGameLiveSelectedMargin, value); }
        }
        public string sAlreadySubScribedText { get; set; } = "已订阅";
        public string sSubScribeText { get; set; } = "订阅";
        /// <summary>
        /// One category tab button. Only bIsChecked raises change notifications, because the same
        /// instances are re-checked each time a page of tags is rebuilt; tabs are matched by the
        /// pair of eTagType and iGameID.
        /// </summary>
        public class GameTagItem : GalaSoft.MvvmLight.ViewModelBase
        {
            bool _bIsChecked;

            public String sName { get; set; }
            public GameTagTpye eTagType { get; set; }

            public Int32 iGameID { get; set; }

            public Boolean bIsChecked
            {
                get { return _bIsChecked; }
                set { Set("bIsChecked", ref _bIsChecked, value); }
            }
        }

        /// <summary>
        /// Cache entry for one tab's live list, stored in dicLiveCacheMap under the key from
        /// GetLiveListLocalId; RefreshSelTagItem treats it as fresh for 60 seconds after
        /// dtLastUpdateTime.
        /// </summary>
        public class LiveListCacheInfo
        {
            public DateTime dtLastUpdateTime;
            public List<GameInfoItem> vAllLiveList = new List<GameInfoItem>();
        }

        /// <summary>
        /// The numeric values 1 to 4 are persisted as iLastSelTagType and checked against that
        /// range in InitConfig, so renumbering them would misread saved settings.
        /// </summary>
        public enum GameTagTpye : int
        {
            kMySubScribe = 1,
            kHotRecommend = 2,
            kCompetition = 3,
            kCommonGame = 4,
        }

        /// <summary>
        /// Full tab list. InitConfig always places the subscription, hot recommendation and
        /// competition tabs at indexes 0 to 2 and custom games from index 3 on; the customize
        /// command and the finalizer both rely on that layout.
        /// </summary>
        List<GameTagItem> _vALLGameTagList = new List<GameTagItem>();

        /// <summary>
        /// Minimum tag button width; the side margins are added to it before dividing the bar
        /// width.
        /// </summary>
        public int kTagItemMinWidth = 90;

        /// <summary>
        /// The page of tags currently shown; it is replaced as a whole on the UI thread, never
        /// edited in place.
        /// </summary>
        private ObservableCollection<GameTagItem> _vShowGameTagList = new ObservableCollection<GameTagItem>();
        public ObservableCollection<GameTagItem> vShowGameTagList
        {
            get { return _vShowGameTagList; }
            set { Set("vShowGameTagList", ref _vShowGameTagList, value); }
        }
        #endregion


        #region 游戏播放列表数据及响应

        /// <summary>
        /// Every live item of the selected tab. UpdateTagGameLiveList replaces it by reference, so
        /// it can be the very list object held in a cache entry.
        /// </summary>
        List<GameInfoItem> _vALLTagGameLiveList = new List<GameInfoItem>();

        /// <summary>
        /// The visible window of _vALLTagGameLiveList, rebuilt and swapped in by
        /// AdjustTagGameLiveShowCount.
        /// </summary>
        private ObservableCollection<GameInfoItem> _vCurGameShowList = new ObservableCollection<GameInfoItem>();
        public ObservableCollection<GameInfoItem> vCurGameShowList
        {
            get { return _vCurGameShowList; }
            set { Set("vCurGameShowList", ref _vCurGameShowList, value); }
        }

        /// <summary>
        /// Enables the tag paging arrows; AdjustGameTagShowCount sets both from the start index and
        /// the page size.
        /// </summary>
        private Boolean _bGameTagLeftBtnEnable = false;
        public Boolean bGameTagLeftBtnEnable
        {
            get { return _bGameTagLeftBtnEnable; }
            set { Set("bGameTagLeftBtnEnable", ref _bGameTagLeftBtnEnable, value); }
        }

        private Boolean _bGameTagRightBtnEnable = false;
        public Boolean bGameTagRightBtnEnable
        {
            get { return _bGameTagRightBtnEnable; }
            set { Set("bGameTagRightBtnEnable", ref _bGameTagRightBtnEnable, value); }
        }

        /// <summary>
        /// Enables the live strip paging arrows; AdjustTagGameLiveShowCount sets both, and an empty
        /// list turns both off.
        /// </summary>
        private Boolean _bTagGameLiveLeftBtnEnable = false;
        public Boolean bTagGameLiveLeftBtnEnable
        {
            get { return _bTagGameLiveLeftBtnEnable; }
            set { Set("bTagGameLiveLeftBtnEnable", ref _bTagGameLiveLeftBtnEnable, value); }
        }

        private Boolean _bTagGameLiveRightBtnEnable = false;
        public Boolean bTagGameLiveRightBtnEnable
        {
            get { return _bTagGameLiveRightBtnEnable; }
            set { Set("bTagGameLiveRightBtnEnable", ref _bTagGameLiveRightBtnEnable, value); }
        }

        private bool _bTagGameLiveBtnVisible = true;
        public bool bTagGameLiveBtnVisible
        {
            get { return _bTagGameLiveBtnVisible; }
            set { Set("bTagGameLiveBtnVisible", ref _bTagGameLiveBtnVisible, value); }
        }
        #endregion
        //切换直播间左右按钮
        Thickness _SwitchLiveLeftBtnMargin = new Thickness(0);
        public Thickness SwitchLiveLeftBtnMargin
        {
            get { return _SwitchLiveLeftBtnMargin; }
            set { Set("SwitchLiveLeftBtnMargin", ref _SwitchLiveLeftBtnMargin, value); }
        }
        Thickness _SwitchLiveRightBtnMargin = new Thickness(0);
        public Thickness SwitchLiveRightBtnMargin
        {
            get { return _SwitchLiveRightBtnMargin; }
            set { Set("SwitchLiveRightBtnMargin", ref _SwitchLiveRightBtnMargin, value); }
        }

        /// <summary>
        /// Enables the previous/next room buttons; UpdateSwitchLiveBtnEnableState sets both from
        /// the playing item's position in the full list, not in the visible page.
        /// </summary>
        private bool _bSwitchLiveLeftBtnEnable = true;
        public bool bSwitchLiveLeftBtnEnable
        {
            get { return _bSwitchLiveLeftBtnEnable; }
            set { Set("bSwitchLiveLeftBtnEnable", ref _bSwitchLiveLeftBtnEnable, value); }
        }

        private bool _bSwitchLiveRightBtnEnable = true;
        public bool bSwitchLiveRightBtnEnable
        {
            get { return _bSwitchLiveRightBtnEnable; }
            set { Set("bSwitchLiveRightBtnEnable", ref _bSwitchLiveRightBtnEnable, value); }
        }
        private bool _bSwitchLiveBtnVisible = true;
        public bool bSwitchLiveBtnVisible
        {
            get { return _bSwitchLiveBtnVisible; }
            set { Set("bSwitchLiveBtnVisible", ref _bSwitchLiveBtnVisible, value); }
        }

        /// <summary>
        /// Default background; UpdateBackgroundImage returns to this path for any game id without
        /// its own image.
        /// </summary>
        private string _sBackgroundImage = @"/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/default_background.jpg";
        public string sBackgroundImage
        {
            get { return _sBackgroundImage; }
            set { Set("sBackgroundImage", ref _sBackgroundImage, value); }
        }

        /// <summary>
        /// Shown when the subscription tab is selected without a login; the other tab fetches and a
        /// successful cache hit hide it again.
        /// </summary>
        private Boolean _bNotLoginPanelVisible = false;
        public Boolean bNotLoginPanelVisible
        {
            get { return _bNotLoginPanelVisible; }
            set { Set("bNotLoginPanelVisible", ref _bNotLoginPanelVisible, value); }
        }

        /// <summary>
        /// Shown when the selected tab's live list is empty; set after each list install.
        /// </summary>
        private Boolean _bTagLiveListEmptyPannelVisible = false;
        public Boolean bTagLiveListEmptyPannelVisible
        {
            get { return _bTagLiveListEmptyPannelVisible; }
            set { Set("bTagLiveListEmptyPannelVisible", ref _bTagLiveListEmptyPannelVisible, value); }
        }

        /// <summary>
        /// True while the subscription tab is the selected one; set together with the empty panel
        /// flag.
        /// </summary>
        private Boolean _bIsMySubScribedTag = false;
        public Boolean bIsMySubScribedTag
        {
            get { return _bIsMySubScribedTag; }
            set { Set("bIsMySubScribedTag", ref _bIsMySubScribedTag, value); }
        }

        /// <summary>
        /// Set from the living info reply when its source type is 10; it decides which branch
        /// PlayAndPauseStreamCmd takes.
        /// </summary>
        private bool _bIsJiaoyouLive = false;
        public bool bIsJiaoyouLive
        {
            get { return _bIsJiaoyouLive; }
            set { Set("bIsJiaoyouLive", ref _bIsJiaoyouLive, value); }
        }

        private bool _bIsJiaoyouLiveHasVideo = false;
        public bool bIsJiaoyouLiveHasVideo
        {
            get { return _bIsJiaoyouLiveHasVideo; }
            set { Set("bIsJiaoyouLiveHasVideo", ref _bIsJiaoyouLiveHasVideo, value); }
        }

        /// <summary>
        /// Number of living icon frames; LivingAminTimer_Elapsed cycles the index through 0 to 6.
        /// </summary>
        private int kLivingAnimFrameCount = 7;
        /// <summary>
        /// Drives the living icon animation. It runs only while the subscription tab is selected:
        /// it is started for that tab and stopped in RefreshSelTagItem for every other tab.
        /// </summary>
        public System.Timers.Timer livingAminTimer;
        /// <summary>
        /// Delays playback after a selection. Each DoDelayPlayLive restarts it and its handler
        /// stops it, so it fires once per burst of selections.
        /// </summary>
        private System.Timers.Timer delayPlayVideoTimer;
        private int iLivingIconIndex = 0;
        private string _sLivingIcon = @"pack://application:,,,/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/anim_living/0.png";
        public string sLivingIcon
        {
            get { return _sLivingIcon; }
            set { Set("sLivingIcon", ref _sLivingIcon, value); }
        }

        #region 游戏页面数据及响应
        private int _iGameTagListWidth = 0;
        /// <summary>
        /// Computed from the bar width divided by the minimum button footprint, at least 1.
        /// </summary>
        private int _iGameTagListMaxCount = 0;   //按钮列表栏容纳的个数
        /// <summary>
        /// Number of tags shown per page: the lesser of the fitting count and the number of tags.
        /// </summary>
        private int _iGameTagListShowCount = 0;   //一页显示的个数

        /// <summary>
        /// Game id of the selected tab; the three fixed tabs use 0, so the tab type is needed too
        /// to tell them apart.
        /// </summary>
        private int _iCurrentSelectTagItemGameId = 0;   //当前选中的游戏三级菜单Id
        /// <summary>
        /// Index in _vALLGameTagList of the first visible tag, kept so that start plus page size
        /// never exceeds the list length.
        /// </summary>
        private int _iTagItemStartIndex = 0;                    //显示的三级菜单按钮列表起始下标

        private GameTagTpye _eCurrentSelectTagItemType = GameTagTpye.kHotRecommend;  //页面游戏按钮类型
        /// <summary>
        /// Lets the first tag layout scroll the saved selection into view and start the animation
        /// only once.
        /// </summary>
        private bool _bHasInitTagIndex = false;

        /// <summary>
        /// Cache of live lists keyed by tab type and game id. Only the hot, custom game and
        /// competition requests write to it, and the subscription tab never reads it.
        /// </summary>
        private Dictionary<String, LiveListCacheInfo> dicLiveCacheMap = new Dictionary<String, LiveListCacheInfo>();

        private int _iTagGameLiveListWidth = 0;
        private int _iTagGameLiveListMaxCount = 0;
        private int _iTagGameLiveListShowCount = 0;
        /// <summary>
        /// Index in the full live list of the first visible item. _iTagGameLiveShowItemIndex, by
        /// contrast, is the absolute index of the item to play.
        /// </summary>
        private int _iTagGameLiveItemStartIndex = 0;

        private int _iTagGameLiveShowItemIndex = 0;
        /// <summary>
        /// List count at the last size calculation, so a new list with a different count forces
        /// recalculation even when the width is unchanged.
        /// </summary>
        private int _iLastAjustTagLiveListCount = 0; //上次张贴的直播列表个数

        /// <summary>
        /// Becomes true when the first non-empty page is shown; before that the width handler
        /// performs the start-up selection and the optional start-up playback.
        /// </summary>
        private bool _bHasInitLiveList = false;

        /// <summary>
        /// Shared by all three list requests; each success resets it to 0 so later failures get a
        /// fresh set of retries.
        /// </summary>
        private int _iTagLiveListTryCount = 0;//拉取直播列表的时候失败的次数
        public string sNick { get; set; } = "";

        /// <summary>
        /// Fits as many tags as the bar allows and sizes them. For example, width 900 with a 90
        /// minimum plus 20 margin gives 900 / 110 = 8 slots; 6 tags then show 6 at 900 / 6 − 20 =
        /// 130 each, while 12 tags show 8 at 900 / 8 − 20 = 92. Non-positive widths are ignored, so
        /// the last good width stays in _iGameTagListWidth.
        /// </summary>
        public void AdjustGameTagShowCountOnListWidthChange(int iListWidth)
        {
            try
            {
                if (iListWidth <= 0)
                {
                    return;
                }

                _iGameTagListWidth = iListWidth;

                // With no tags the page is cleared on the UI thread and the show count set to 0,
                // so no division by the count happens below.
                if (_vALLGameTagList.Count <= 0)
                {
                    _iGameTagListShowCount = 0;

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                   {
                       try
                       {
                           vShowGameTagList.Clear();
                       }
                       catch
                       {
                       }

                       return;
                   });

                    return;
                }

                int iBtnLeftMargin = kTagItemLeftMargin * 2;
                int iBtnMinWidth = kTagItemMinWidth + iBtnLeftMargin;
                // Integer division drops any partial slot; a bar narrower than one button gives 0,
                // which is raised to 1 so one tag always shows and the division below never
                // divides by zero.
                _iGameTagListMaxCount = iListWidth / iBtnMinWidth;

                if (_iGameTagListMaxCount <= 0)
                {
                    _iGameTagListMaxCount = 1;
                }

                if (_vALLGameTagList.Count > _iGameTagListMaxCount)
                {
                    _iGameTagListShowCount = _iGameTagListMaxCount;
                }
                else
                {
                    _iGameTagListShowCount = _vALLGameTagList.Count;
                }

                // Spreads the bar width evenly over the visible tags and removes the margins from
                // each share.
                iGameTagControlWidth = _iGameTagListWidth / _iGameTagListShowCount - iBtnLeftMargin;

                if (iGameTagControlWidth > kTagItemMaxWidth)
                {
                    //对于显示的数目问题过少，最大宽度不宜显示过大
                    iGameTagControlWidth = kTagItemMaxWidth;
                }

                // Applies the new page size, which may also move the start index back so the last
                // page stays full.
                AdjustGameTagShowCount();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the visible tag page from _iTagItemStartIndex and _iGameTagListShowCount, marks
        /// the selected tag, swaps the page in on the UI thread and updates the arrows. On the
        /// first call it also scrolls the saved selection into view.
        /// </summary>
        private void AdjustGameTagShowCount()
        {
            try
            {
                // Keeps the page full at the end of the list: with 10 tags shown 4 at a time, a
                // start of 8 becomes 6, showing tags 6 to 9.
                if (_iTagItemStartIndex + _iGameTagListShowCount > _vALLGameTagList.Count)
                {
                    _iTagItemStartIndex = _vALLGameTagList.Count - _iGameTagListShowCount;
                }

                if (!_bHasInitTagIndex)
                {
                    // The animation timer is created in the constructor before any layout can
                    // reach this line.
                    if (_eCurrentSelectTagItemType == GameTagTpye.kMySubScribe)
                    {
                        livingAminTimer.Start();
                    }

                    EnsureSelTagItemVisible();
                    UpdateBackgroundImage();

                    _bHasInitTagIndex = true;
                }

                ObservableCollection<GameTagItem> vTempList = new ObservableCollection<GameTagItem>();
                for (int i = 0; i < _iGameTagListShowCount; i++)
                {
                    var tagItem = _vALLGameTagList[i + _iTagItemStartIndex];
                    // Checked state is written to the shared tag objects themselves, so tags that
                    // have scrolled out keep whatever value they had until they are shown again.
                    tagItem.bIsChecked = (_eCurrentSelectTagItemType == tagItem.eTagType && _iCurrentSelectTagItemGameId == tagItem.iGameID);
                    vTempList.Add(tagItem);
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        vShowGameTagList = vTempList;
                    }
                    catch
                    {
                    }
                });

                bGameTagLeftBtnEnable = _iTagItemStartIndex > 0;
                // The right arrow is enabled when tags remain after this page: with 10 tags, page
                // size 4 and start 6, 10 ≤ 9 fails and the arrow is disabled.
                bGameTagRightBtnEnable = _iTagItemStartIndex + _iGameTagListShowCount <= _vALLGameTagList.Count - 1;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Scrolls the tag pages so the selected tag is visible. It steps the start index from 0 in
        /// whole pages until a page contains the selected type and game id, then pulls the start
        /// back so the last page is full. It expects _iGameTagListShowCount to have been set by the
        /// width handler.
        /// </summary>
        private void EnsureSelTagItemVisible()
        {
            try
            {
                bool bFind = false;
                _iTagItemStartIndex = 0;
                // Example: pages of 4 over 10 tags with the selection at index 9 test starts 0 and
                // 4, find it at start 8, and then the clamp below moves the start to 6.
                while (!bFind && _iTagItemStartIndex < _vALLGameTagList.Count)
                {
                    for (int i = 0; i < _iGameTagListShowCount; i++)
                    {
                        var tagItem = _vALLGameTagList[i + _iTagItemStartIndex];
                        if (_eCurrentSelectTagItemType == tagItem.eTagType && _iCurrentSelectTagItemGameId == tagItem.iGameID)
                        {
                            bFind = true;
                            break;
                        }
                    }

                    if (!bFind)
                    {
                        _iTagItemStartIndex += _iGameTagListShowCount;
                    }
                }

                if (_iTagItemStartIndex + _iGameTagListShowCount > _vALLGameTagList.Count)
                {
                    _iTagItemStartIndex = _vALLGameTagList.Count - _iGameTagListShowCount;
                }

                // If the selection is in no page, the first page is shown.
                if (!bFind)
                {
                    _iTagItemStartIndex = 0;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fits live items into the strip, recomputing sizes only when the width or the list count
        /// has changed. Example: width 1000 and left margin 7 give a footprint of 230 + 14 = 244,
        /// so 4 items fit; each is 1000 / 4 − 14 = 236 wide, and the selected one is 236 + (7 − 2)
        /// × 2 = 246. It also performs the one-time start-up selection.
        /// </summary>
        public void AdjustTagGameLiveShowCountOnListWidthChange(int iListWidth)
        {
            try
            {
                if (iListWidth <= 0)
                {
                    return;
                }

                // Comparing the count as well catches a new list of a different size arriving
                // while the width stays the same.
                if (_iTagGameLiveListWidth != iListWidth || _iLastAjustTagLiveListCount != _vALLTagGameLiveList.Count)
                {
                    _iTagGameLiveListWidth = iListWidth;
                    _iLastAjustTagLiveListCount = _vALLTagGameLiveList.Count();

                    if (_vALLTagGameLiveList.Count <= 0)
                    {
                        _iTagGameLiveListShowCount = 0;

                        // An empty list clears the page and disables both the strip arrows and the
                        // room switch buttons on the UI thread.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                       {
                           try
                           {
                               vCurGameShowList.Clear();
                               {
                                   bSwitchLiveLeftBtnEnable = false;
                                   bSwitchLiveRightBtnEnable = false;

                                   bTagGameLiveLeftBtnEnable = false;
                                   bTagGameLiveRightBtnEnable = false;
                               }
                           }
                           catch
                           {
                           }

                           return;
                       });

                        return;
                    }

                    int iBtnLeftMargin = (int)TagGameLiveNormalMargin.Left * 2;
                    int iBtnMinWidth = kTagGameLiveMinWidth + iBtnLeftMargin;
                    // Integer division; a strip narrower than one item gives 0, which is raised to
                    // 1 so the width division below is safe.
                    _iTagGameLiveListMaxCount = iListWidth / iBtnMinWidth;

                    if (_iTagGameLiveListMaxCount <= 0)
                    {
                        _iTagGameLiveListMaxCount = 1;
                    }

                    if (_vALLTagGameLiveList.Count > _iTagGameLiveListMaxCount)
                    {
                        _iTagGameLiveListShowCount = _iTagGameLiveListMaxCount;
                    }
                    else
                    {
                        _iTagGameLiveListShowCount = _vALLTagGameLiveList.Count;
                    }

                    iGameTagLiveRadioWidth = _iTagGameLiveListWidth / _iTagGameLiveListShowCount - iBtnLeftMargin;
                    if (iGameTagLiveRadioWidth > kTagGameLiveMaxWidth)
                    {
                        iGameTagLiveRadioWidth = kTagGameLiveMaxWidth;
                    }
                    // The selected item gains twice the margin it gives up, keeping its outer size
                    // equal to an unselected item's.
                    iGameTagLiveRadioSelectedWidth = iGameTagLiveRadioWidth + (int)(TagGameLiveNormalMargin.Left - TagGameLiveSelectedMargin.Left) * 2;
                }

                // Runs even when sizes were unchanged, so start index and selection changes made
                // by callers are applied.
                AdjustTagGameLiveShowCount();

                // UpdateTagGameLiveList calls this on the UI thread, where CheckBeginInvokeOnUI
                // runs immediately, so vCurGameShowList already holds the new page when it is read
                // here.
                if (!_bHasInitLiveList)
                {
                    if (vCurGameShowList.Count > 0)
                    {
                        _bHasInitLiveList = true;

                        vCurGameShowList[0].bIsChecked = true;

                        bool bPlayVideoOnStartUp = HomePageSetting.Instance().bPlayVideoOnStartUp;
                        // bIsAutoStart comes from the IsAutoStartReq reply sent in the
                        // constructor. On an automatic start, or with start-up playback turned
                        // off, the first item is only marked as selected; otherwise it is queued
                        // for delayed playback.
                        if (this.bIsAutoStart || !bPlayVideoOnStartUp)
                        {
                            // The absolute index is the position in the page plus the page start.
                            _iTagGameLiveShowItemIndex = vCurGameShowList[0].iItemShowIndex + _iTagGameLiveItemStartIndex;
                        }
                        else
                        {
                            DelayPlayGameInfoItem(vCurGameShowList[0]);
                        }
                        {
                            TafLog evt = new TafLog("first init live list");
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);
                        }
                        // Always false here, since this block runs only for a non-empty page.
                        bTagLiveListEmptyPannelVisible = vCurGameShowList.Count > 0 ? false : true;
                        bIsMySubScribedTag = _eCurrentSelectTagItemType == GameTagTpye.kMySubScribe ? true : false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the visible live page from _iTagGameLiveItemStartIndex. It writes each item's
        /// position in the page, checks the item whose absolute index equals
        /// _iTagGameLiveShowItemIndex, requests missing avatars, swaps the page in on the UI thread
        /// and updates both arrow pairs.
        /// </summary>
        private void AdjustTagGameLiveShowCount()
        {
            try
            {
                ObservableCollection<GameInfoItem> vTempList = new ObservableCollection<GameInfoItem>();

                // Keeps the last page full, just as the tag paging does.
                if (_iTagGameLiveItemStartIndex + _iTagGameLiveListShowCount > _vALLTagGameLiveList.Count)
                {
                    _iTagGameLiveItemStartIndex = _vALLTagGameLiveList.Count - _iTagGameLiveListShowCount;
                }

                for (int i = 0; i < _iTagGameLiveListShowCount; i++)
                {
                    var gameLiveItem = _vALLTagGameLiveList[i + _iTagGameLiveItemStartIndex];
                    // Commands receive only the item, so iItemShowIndex plus the page start is how
                    // they recover its absolute index.
                    gameLiveItem.iItemShowIndex = i;
                    gameLiveItem.bIsChecked = _iTagGameLiveShowItemIndex == (i + _iTagGameLiveItemStartIndex);
                    
                    // An avatar is requested only while ImagePic is null; once the callback fills
                    // it, later page rebuilds skip the request.
                    if (gameLiveItem.ImagePic == null && !string.IsNullOrEmpty(gameLiveItem.sAvatarUrl))
                    {
                        ImageLoader.GenerateImage(gameLiveItem.sAvatarUrl, 0, 0, gameLiveItem, OnImageDownloadFinsih);
                    }
                    vTempList.Add(gameLiveItem);
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        vCurGameShowList = vTempList;
                    }
                    catch
                    {
                    }
                });

                //按钮的状态进行设置;
                bTagGameLiveLeftBtnEnable = _iTagGameLiveItemStartIndex > 0;
                // Right arrow example: 20 items, page size 4, start 16 gives 20 ≤ 19, so it is
                // disabled on the last page.
                bTagGameLiveRightBtnEnable = _iTagGameLiveItemStartIndex + _iTagGameLiveListShowCount <= _vALLTagGameLiveList.Count - 1;
                UpdateSwitchLiveBtnEnableState();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Download callback: objCallback is the GameInfoItem passed to GenerateImage, and anything
        /// else is ignored.
        /// </summary>
        private void OnImageDownloadFinsih(string imgUri, BitmapImage img, object objCallback)
        {
            try
            {
                if (objCallback == null)
                {
                    return;
                }

                var gameLiveItem = objCallback as GameInfoItem;
                if(gameLiveItem == null)
                {
                    return;
                }

                gameLiveItem.ImagePic = img;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Enables the room switch buttons by the playing item's absolute position. With 5 items
        /// and index 4, the right button is disabled and the left one enabled.
        /// </summary>
        private void UpdateSwitchLiveBtnEnableState()
        {
            bSwitchLiveLeftBtnEnable = _iTagGameLiveShowItemIndex > 0;
            bSwitchLiveRightBtnEnable = _iTagGameLiveShowItemIndex < _vALLTagGameLiveList.Count - 1;
        }

        /// <summary>
        /// Selects a tab. Clicking the tab already selected does nothing. The subscription tab
        /// without a login shows the login panel and installs an empty list instead of fetching;
        /// every other case goes through RefreshSelTagItem. A click event keyed by tab type is
        /// posted either way.
        /// </summary>
        private RelayCommand<object> _GameTagCommand;
        public RelayCommand<object> GameTagCommand
        {
            get
            {
                return _GameTagCommand ?? (_GameTagCommand = new RelayCommand<object>(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        GameTagItem gameTagItem = obj as GameTagItem;
                        if (gameTagItem == null)
                        {
                            return;
                        }

                        if (_eCurrentSelectTagItemType == gameTagItem.eTagType && _iCurrentSelectTagItemGameId == gameTagItem.iGameID)
                        {
                            return;
                        }

                        // The selection is stored before any fetch, because the reply callbacks
                        // compare against these fields to drop replies for a tab the user has
                        // already left.
                        _eCurrentSelectTagItemType = gameTagItem.eTagType;
                        _iCurrentSelectTagItemGameId = gameTagItem.iGameID;

                        if (gameTagItem.eTagType == GameTagTpye.kMySubScribe && !MsgBus.CenterInfo.Instance().bLogined)
                        {
                            if (!bNotLoginPanelVisible)
                            {
                                bNotLoginPanelVisible = true;
                            }

                            // Installing an empty list stops playback and zeroes lPid, lTid and
                            // lSid through UpdateTagGameLiveList.
                            UpdateTagGameLiveList(new List<GameInfoItem>());         //清除显示列表
                        }
                        else
                        {
                            RefreshSelTagItem();
                        }

                        switch (gameTagItem.eTagType)
                        {
                            case GameTagTpye.kMySubScribe:
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/SubscribeTab" });
                                break;
                            case GameTagTpye.kHotRecommend:
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/HotRecommendTab" });
                                break;
                            case GameTagTpye.kCompetition:
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/MatchTab" });
                                break;
                            case GameTagTpye.kCommonGame:
                                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/OtherTab" });
                                break;
                        }
                    }
                     catch
                    {
                    }

                }));
            }
        }

        /// <summary>
        /// Reloads the live list for the selected tab. It updates the background and, for every tab
        /// except subscriptions, stops the animation and serves a cache entry younger than 60
        /// seconds: a list cached 45 seconds earlier is reused, while one cached 61 seconds earlier
        /// is fetched again. The subscription tab starts the animation and always fetches.
        /// </summary>
        public void RefreshSelTagItem()
        {
            UpdateBackgroundImage();

            if (_eCurrentSelectTagItemType != GameTagTpye.kMySubScribe)
            {
                //not my subscribe 
                livingAminTimer.Stop();

                string sLocalListId = GetLiveListLocalId(_eCurrentSelectTagItemType, _iCurrentSelectTagItemGameId);
                if (dicLiveCacheMap.ContainsKey(sLocalListId))
                {
                    var cacheInfo = dicLiveCacheMap[sLocalListId];
                    //60s内不重复请求
                    if ((DateTime.Now - cacheInfo.dtLastUpdateTime).TotalSeconds < 60)
                    {
                        UpdateTagGameLiveList(cacheInfo.vAllLiveList);
                        if (bNotLoginPanelVisible)
                        {
                            // A cache hit bypasses FetchLiveGameListByTagType, so the login panel
                            // left over from the subscription tab is hidden here instead.
                            bNotLoginPanelVisible = false;
                        }
                        return;
                    }
                }
            }
            else
            {
                livingAminTimer.Start();
            }

            FetchLiveGameListByTagType();
        }

        /// <summary>
        /// Builds the cache key as the numeric tab type and the game id joined by an underscore:
        /// hot recommendations with game 0 give "2_0" and a custom game with id 5 gives "4_5".
        /// </summary>
        private String GetLiveListLocalId(GameTagTpye pageType, Int32 iGameId)
        {
            try
            {
                
                {
                    return ((Int32)pageType).ToString() + "_" + iGameId.ToString();
                }
            }
            catch
            {

            }

            return "0_0";
        }

        /// <summary>
        /// Stores the list by reference with the current time, replacing any earlier entry for the
        /// same tab and game.
        /// </summary>
        private void UpdateLiveListCache(GameTagTpye pageType, Int32 iGameId, List<GameInfoItem> vNewList)
        {
            try
            {
                String sLiveTag = GetLiveListLocalId(pageType, iGameId);
                if (dicLiveCacheMap.ContainsKey(sLiveTag))
                {
                    var cacheInfo = dicLiveCacheMap[sLiveTag];
                    cacheInfo.dtLastUpdateTime = DateTime.Now;
                    cacheInfo.vAllLiveList = vNewList;
                }
                else
                {
                    LiveListCacheInfo cacheInfo = new LiveListCacheInfo();
                    cacheInfo.dtLastUpdateTime = DateTime.Now;
                    cacheInfo.vAllLiveList = vNewList;
                    dicLiveCacheMap.Add(sLiveTag, cacheInfo);
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Sends the request that matches the selected tab. Hot recommendations and custom games
        /// share RequestGameList with the selected game id, which is 0 for the hot tab. The
        /// competition tab has its own HTTP request, and the subscription tab handles its login
        /// check inside RequestMySubscribeList.
        /// </summary>
        public void FetchLiveGameListByTagType()
        {
            try
            {
                switch (_eCurrentSelectTagItemType)
                {
                    case GameTagTpye.kHotRecommend:
                    case GameTagTpye.kCommonGame:
                        {
                            if (bNotLoginPanelVisible)
                            {
                                bNotLoginPanelVisible = false;
                            }

                            //拉取对应的游戏返回的直播列表
                            RequestGameList(_iCurrentSelectTagItemGameId);
                        }
                        break;
                    case GameTagTpye.kCompetition:
                        {
                            if (bNotLoginPanelVisible)
                            {
                                bNotLoginPanelVisible = false;
                            }
                            //请求赛事直播列表
                            RequestRecommendMatchGameLiveList();
                        }
                        break;
                    case GameTagTpye.kMySubScribe:
                        {

                            //请求我的订阅直播列表
                            RequestMySubscribeList();
                        }
                        break;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Chooses the background by the selected game id: three ids have their own images and
        /// every other id, including 0 for the fixed tabs, gets the default.
        /// </summary>
        private void UpdateBackgroundImage()
        {
            try
            {
                String sImagePath = @"/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/default_background.jpg";
                switch (_iCurrentSelectTagItemGameId)
                {
                    case 2336:
                        {
                            sImagePath = @"/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/bg_wangzhe.jpg";
                        }
                        break;
                    case 1:
                        {
                            sImagePath = @"/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/bg_lol.jpg";
                        }
                        break;
                    case 2793:
                        {
                            sImagePath = @"/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/bg_chiji.jpg";
                        }
                        break;
                }

                if (sBackgroundImage != sImagePath)
                {
                    sBackgroundImage = sImagePath;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Plays a clicked live item at once. It stops any pending delayed play first, so a click
        /// overrides a switch queued less than 500 ms earlier, and then posts a click event keyed
        /// by the selected tab.
        /// </summary>
        private RelayCommand<object> _GameLiveCommand;
        public RelayCommand<Object> GameLiveCommand
        {
            get
            {
                return _GameLiveCommand ?? (_GameLiveCommand = new RelayCommand<object>(
                    obj =>
                    {
                        if (obj != null)
                        {
                            GameInfoItem item = obj as GameInfoItem;
                            if (item != null)
                            {
                                delayPlayVideoTimer.Stop();
                                // Recorded before playing so the switch buttons and page checks
                                // follow the clicked item.
                                _iTagGameLiveShowItemIndex = item.iItemShowIndex + _iTagGameLiveItemStartIndex;
                                PlayGameLiveItem(item);

                                switch (_eCurrentSelectTagItemType)
                                {
                                    case GameTagTpye.kMySubScribe:
                                        {
                                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/SubscribeTab/List" });
                                        }
                                        break;
                                    case GameTagTpye.kHotRecommend:
                                        {
                                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/HotRecommendTab/List" });

                                        }
                                        break;
                                    case GameTagTpye.kCompetition:
                                        {
                                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/MatchTab/List" });
                                        }
                                        break;
                                    case GameTagTpye.kCommonGame:
                                        {
                                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/OtherTab/List", sEventDes = _iCurrentSelectTagItemGameId.ToString() });
                                        }
                                        break;
                                }
                            }
                        }
                    }));

            }
        }

        /// <summary>
        /// Marks an item as the one to play and queues it behind the delay timer; a null item is
        /// ignored.
        /// </summary>
        private void DelayPlayGameInfoItem(GameInfoItem item)
        {
            try
            {
                if (item == null)
                {
                    return;
                }

                _iTagGameLiveShowItemIndex = item.iItemShowIndex + _iTagGameLiveItemStartIndex;

                DoDelayPlayLive();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the current media and restarts the 500 ms countdown. Stop followed by Start resets
        /// it, so several switches within half a second play only the last one selected.
        /// </summary>
        private void DoDelayPlayLive()
        {
            StopMediaAction?.Invoke();
            UpdateSwitchLiveBtnEnableState();
            delayPlayVideoTimer.Stop();
            delayPlayVideoTimer.Start();
        }

        /// <summary>
        /// Starts playing an item. It stops media, asks for the Jiaoyou view to load with the
        /// presenter uid, updates the switch buttons, records the item's ids, then requests living
        /// info and subscription state.
        /// </summary>
        private void PlayGameLiveItem(GameInfoItem item)
        {
            try
            {
                StopMediaAction?.Invoke();

                HomePageNotice evt = new HomePageNotice();
                evt.eType = NoticeType.kLoadJiaoYouView;
                evt.obj = item.lUid;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);

                UpdateSwitchLiveBtnEnableState();

                // These ids are set before ReqLivingInfo, because its callback drops any reply
                // whose presenter, channel or subchannel differ from them.
                this.lPid = item.lUid;
                this.lTid = item.lChannelId;
                this.lSid = item.lSubchannel;

                ReqLivingInfo(item.lChannelId, item.lSubchannel, item.lUid);
                ReqSubscribeState(item);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Subscribes to a room's presenter; without a login it posts a request to open the login
        /// window instead.
        /// </summary>
        private RelayCommand<object> _GameLiveSubScribeCommand;
        public RelayCommand<Object> GameLiveSubScribeCommand
        {
            get
            {
                return _GameLiveSubScribeCommand ?? (_GameLiveSubScribeCommand = new RelayCommand<object>(
                    obj =>
                    {
                        if (obj != null)
                        {
                            GameInfoItem videoItem = obj as GameInfoItem;
                            if (videoItem != null)
                            {
                                if (!CenterInfo.Instance().bLogined)
                                {
                                    ReqLoginWnd evt = new ReqLoginWnd();
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);
                                }
                                else
                                {
                                    ReqSubscribe(videoItem);
                                }
                            }
                        }
                    }));
            }
        }

        /// <summary>
        /// Unsubscribes after a confirmation box. Without a login it asks for the login window
        /// instead. The box's callback value is converted from its text to a Boolean, and only true
        /// leads to ReqDelSubscribe.
        /// </summary>
        private RelayCommand<object> _GameLiveDelSubScribeCommand;
        public RelayCommand<Object> GameLiveDelSubScribeCommand
        {
            get
            {
                return _GameLiveDelSubScribeCommand ?? (_GameLiveDelSubScribeCommand = new RelayCommand<object>(
                    obj =>
                    {
                        if (obj != null)
                        {
                            GameInfoItem item = obj as GameInfoItem;
                            if (item != null)
                            {
                                if (!CenterInfo.Instance().bLogined)
                                {
                                    ReqLoginWnd evt = new ReqLoginWnd();
                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);
                                }
                                else
                                {
                                    MessageBoxReq evt2 = new MessageBoxReq();
                                    evt2.MsgText = "取消订阅将收不到开播通知，是否取消？";
                                    evt2.OkContent = "取消订阅";
                                    evt2.CancelContent = "否";
                                    evt2.act += (System.Action<object>)(objCallback =>
                                    {
                                        if (objCallback != null)
                                        {
                                            Boolean bDel = Convert.ToBoolean(objCallback.ToString());
                                            if (bDel)
                                            {
                                                ReqDelSubscribe(item);
                                            }
                                        }
                                    });

                                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt2);
                                }
                            }
                        }
                    }));

            }
        }
        #endregion

        #region 直播信息和播放切换
        /// <summary>
        /// Player hooks supplied by the host. Most calls use ?. so the view model runs without a
        /// player attached; LoadJiaoYouAction is null-checked explicitly.
        /// </summary>
        public System.Action LoadJiaoYouAction { get; set; }
        public System.Action<VideoStartInfo, VideoStreamItem> PlayMediaAction { get; set; }
        public System.Action StopMediaAction { get; set; }
        public System.Action PauseMediaAction { get; set; }
        public System.Action<int> VolumeMediaAction { get; set; }

        /// <summary>
        /// Ids of the room currently selected for playback. Reply handlers compare against them,
        /// and they are zeroed when the list empties or on logout from the subscription tab.
        /// </summary>
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        /// <summary>
        /// Set by the host. Until it is true, Refresh and start-check messages are ignored and
        /// living info replies are handled as no live.
        /// </summary>
        public Boolean bLoaded { get; set; } = false;

        public Boolean bIsAutoStart { get; set; } = false;

        /// <summary>
        /// When false, a successful living info reply is handled as no live, the delay timer skips
        /// playback, and Refresh messages only update their timestamp.
        /// </summary>
        public bool bFristScreenLayoutVisbile = true;

        /// <summary>
        /// The last living room's ids and game id, written in HandleLivingStream just before
        /// PlayingCndUri reads them for the heartbeat keys.
        /// </summary>
        private long lLastLivingPid;
        private long lLastLivingTid;
        private long lLastLivingSid;
        private long iLastLivingGameId;

        private ObservableCollection<VideoLineItem> _vLineItems = new ObservableCollection<VideoLineItem>();
        public ObservableCollection<VideoLineItem> vLineItems
        {
            get { return _vLineItems; }
            set { Set("vLineItems", ref _vLineItems, value); }
        }

        private VideoStreamItem _playingStreamItem = new VideoStreamItem();
        public VideoStreamItem PlayingStreamItem
        {
            get { return _playingStreamItem; }
            set { Set("PlayingStreamItem", ref _playingStreamItem, value); }
        }

        private bool _isLiving = false;
        public bool IsLiving
        {
            get { return _isLiving; }
            set { Set("IsLiving", ref _isLiving, value); }
        }

        private bool _bNoLiveTextVisible = false;
        public bool bNoLiveTextVisible
        {
            get { return _bNoLiveTextVisible; }
            set { Set("bNoLiveTextVisible", ref _bNoLiveTextVisible, value); }
        }

        private bool _bCanChangeLine = true;
        public bool bCanChangeLine
        {
            get { return _bCanChangeLine; }
            set { Set("bCanChangeLine", ref _bCanChangeLine, value); }
        }

        private bool _bVideoControlVisible = false;
        public bool bVideoControlVisible
        {
            get { return _bVideoControlVisible; }
            set { Set("bVideoControlVisible", ref _bVideoControlVisible, value); }
        }

        private bool _bVideoControlPopupVisible = false;
        public bool bVideoControlPopupVisible
        {
            get { return _bVideoControlPopupVisible; }
            set { Set("bVideoControlPopupVisible", ref _bVideoControlPopupVisible, value); }
        }

        /// <summary>
        /// Time of the last accepted Refresh message, used to ignore repeats within 5 seconds.
        /// </summary>
        private DateTime dtLastRefreshTime;
        /// <summary>
        /// Picks the quality rule in GetPlayOutStreamByConfig: 0 caps at the server default, 1 at
        /// 1200, and 2 keeps below 6000.
        /// </summary>
        private int _iVideoQualityConfig = 0;
        /// <summary>
        /// Filled from iPCDefaultBitRate in HandleLivingStream before the quality rule 0 compares
        /// against it.
        /// </summary>
        private int _iDefaultBitRateFromServer = 0;

        /// <summary>
        /// Counts failed living info requests for the current room; any reply packet resets it.
        /// </summary>
        private int _iRequestLivingInfoTryCount = 0;
        private static int kMaxRequestLivingInfoTryCount = 3;
        private bool _showFresh = false;
        public bool ShowFresh
        {
            get { return _showFresh; }
            set { Set("ShowFresh", ref _showFresh, value); }
        }
        private bool _bPlayBtnVisible = false;
        public bool bPlayBtnVisible
        {
            get { return _bPlayBtnVisible; }
            set { Set("bPlayBtnVisible", ref _bPlayBtnVisible, value); }
        }
        private bool _showStream = false;
        public bool ShowStream
        {
            get { return _showStream; }
            set { Set("ShowStream", ref _showStream, value); }
        }
        /// <summary>
        /// The setter calls VolumeMediaAction on every assignment, including ones that leave the
        /// value unchanged.
        /// </summary>
        private int _iVolumeValue = 10;
        public int iVolumeValue
        {
            get
            {
                return _iVolumeValue;
            }
            set
            {
                Set("iVolumeValue", ref _iVolumeValue, value);
                VolumeMediaAction?.Invoke(_iVolumeValue);
            }
        }
        private bool _bIsSecretRoom = false;
        public bool bIsSecretRoom
        {
            get { return _bIsSecretRoom; }
            set { Set("bIsSecretRoom", ref _bIsSecretRoom, value); }
        }

        /// <summary>
        /// Viewer handle handed to the Jiaoyou room as the second element of exParam.
        /// </summary>
        public int iJiaoyouVideoViwerHandle = 0;
        /// <summary>
        /// Volume saved before muting and restored on unmute; it is also persisted by the
        /// finalizer.
        /// </summary>
        private int _iOldVolumeValue { get; set; }


        /// <summary>
        /// Toggles play and pause. For a Jiaoyou room, a visible play button means paused, so it
        /// reloads the view and asks for living info again; otherwise it posts a play-stream notice
        /// with the has-video flag. For other rooms it pauses media and sets ShowFresh and
        /// ShowStream from the button state before the toggle. A Stop click event is posted when
        /// the play button becomes visible.
        /// </summary>
        private RelayCommand _playAndPauseStreamCmd;
        public RelayCommand PlayAndPauseStreamCmd
        {
            get
            {
                return _playAndPauseStreamCmd ?? (_playAndPauseStreamCmd = new RelayCommand(() =>
                {
                    if (bIsJiaoyouLive)
                    {
                        if (bPlayBtnVisible)
                        {
                            HomePageNotice evt = new HomePageNotice();
                            evt.eType = NoticeType.kLoadJiaoYouView;
                            evt.obj = lPid;
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);

                            ReqLivingInfo(lTid, lSid, lPid);
                        }
                        else
                        {
                            HomePageNotice evt = new HomePageNotice();
                            evt.eType = NoticeType.kPlayJiaoyouStream;
                            evt.obj = Instance().bIsJiaoyouLiveHasVideo;

                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);
                        }
                    }
                    else
                    {
                        PauseMediaAction?.Invoke();

                        ShowFresh = !bPlayBtnVisible;
                        ShowStream = !bPlayBtnVisible;
                    }

                    bPlayBtnVisible = !bPlayBtnVisible;

                    if (bPlayBtnVisible)
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/Video/Stop" });
                    }
                }));
            }
        }
        /// <summary>
        /// Posts a Jiaoyou refresh notice, requests living info again for the stored ids and posts
        /// a Refresh click event.
        /// </summary>
        private RelayCommand _freshStreamCmd;
        public RelayCommand FreshStreamCmd
        {
            get
            {
                return _freshStreamCmd ?? (_freshStreamCmd = new RelayCommand(() =>
                {
                    HomePageNotice evt = new HomePageNotice();
                    evt.eType = NoticeType.kJiaoyouRefresh;
                    evt.obj = Instance().bIsJiaoyouLiveHasVideo;

                    Zenterix.MessageBus.CommImpl.Impl.SendMessage(evt);

                    ReqLivingInfo(lTid, lSid, lPid);

                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/Video/Refresh" });
                }));
            }
        }
        /// <summary>
        /// A parameter whose text is 1 mutes and remembers the current volume; any other number
        /// restores it. The parameter must be numeric text, since int.Parse reads it.
        /// </summary>
        private RelayCommand<object> _volumeOpenCmd;
        public RelayCommand<object> VolumeOpenCmd
        {
            get
            {
                return _volumeOpenCmd ?? (_volumeOpenCmd = new RelayCommand<object>((o) =>
                {
                    if (int.Parse(o.ToString()) == 1)
                    {
                        _iOldVolumeValue = iVolumeValue;
                        iVolumeValue = 0;
                    }
                    else
                    {
                        iVolumeValue = _iOldVolumeValue;
                    }
                }));
            }
        }
        /// <summary>
        /// Switches to a stream the user picked: records it, requests its CDN token and reports the
        /// line and quality chosen.
        /// </summary>
        private RelayCommand<object> _itemStreamCmd;
        public RelayCommand<object> ItemStreamCmd
        {
            get
            {
                return _itemStreamCmd ?? (_itemStreamCmd = new RelayCommand<object>((o) =>
                {
                    var item = o as VideoStreamItem;
                    if (item != null)
                    {
                        PlayingStreamItem = item;
                        PlayingCndUri(item);

                        String sEventKey = @"usr/click/imagedefinition_set/liveroom&prop=" + GetLiveStreamReprotPropertyString(item);
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ReportEvent() { sEventKey = sEventKey });
                    }

                }));
            }
        }

        private String GetLiveStreamReprotPropertyString(VideoStreamItem stream)
        {
            String sResultString = "";
            try
            {
                Int32 iDisplayBitRate = (stream.MultiStreamInfo.iBitRate > 0) ? stream.MultiStreamInfo.iBitRate : stream.LiveRate;
                Int32 iIsOriginal = (stream.MultiStreamInfo.iBitRate > 0) ? 0 : 1;

                sResultString += "{";
                sResultString += "\"roomtype\":\"homepagelive\",\r\n";
                sResultString += "\"line\":\"" + stream.LineIndex.ToString() + "\",\r\n";
                sResultString += "\"quality\":\"" + iDisplayBitRate.ToString() + "\",\r\n";
                sResultString += "\"original\":\"" + iIsOriginal.ToString() + "\"\r\n";
                sResultString += "}";
            }
            catch
            {

            }

            return sResultString;
        }

        private RelayCommand _feedbackCmd;
        public RelayCommand FeedbackCmd
        {
            get
            {
                return _feedbackCmd ?? (_feedbackCmd = new RelayCommand(() =>
                 {
                     try
                     {
                         ShowFeedBackWnd wnd = new ShowFeedBackWnd();
                         wnd.lPid = lPid;
                         wnd.lTid = lTid;
                         wnd.lSid = lSid;

                         Zenterix.MessageBus.CommImpl.Impl.PostMessage(wnd);
                     }
                     catch (Exception ex)
                     {

                     }
                 }));
            }
        }

        /// <summary>
        /// Requests a new CDN token for the current stream, but only when it carries both stream
        /// infos; the placeholder installed by HandleNoneLiving is skipped when those are missing.
        /// </summary>
        public void ReplayVideo()
        {
            try
            {
                if (PlayingStreamItem != null && PlayingStreamItem.MultiStreamInfo != null && PlayingStreamItem.StreamInfo != null)
                {
                    PlayingCndUri(PlayingStreamItem);
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Asks for a room's living info. The request object travels as TempObj, so
        /// OnReqLivingInfoAction can tell which room a reply or failure belongs to.
        /// </summary>
        private void ReqLivingInfo(long tid, long sid, long pid)
        {
            try
            {
                ZENTERIX.GetLivingInfoReq req = new ZENTERIX.GetLivingInfoReq();
                req.tId = MsgBus.CenterInfo.Instance().UserId();
                req.lTopSid = tid;
                req.lSubSid = sid;
                req.lPresenterUid = pid;

                Zenterix.MessageBus.CmdNet.TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetLivingInfoReq>(req, "liveui", "getLivingInfo");
                tafReq.TempObj = req;
                tafReq.act3 += OnReqLivingInfoAction;//response
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Handles living info. A null packet means failure: it is logged and retried for the
        /// current room. Code 905 marks a secret room and is handled as no live. A reply with
        /// stream info for the current room goes to the Jiaoyou path when the source type is 10 and
        /// to HandleLivingStream otherwise. A type-10 reply that is living but has no stream info
        /// also goes to the Jiaoyou path, and anything else is handled as no live.
        /// </summary>
        private void OnReqLivingInfoAction(Wup.UniPacket packet, object param, int iCode)
        {
            try
            {
                ZENTERIX.GetLivingInfoReq paramReq = param as ZENTERIX.GetLivingInfoReq;

                if (packet == null)
                {
                    TafLog evt = new TafLog(string.Format("ReqLivingInfo fail! channel:{0}, sid:{1}, lpid:{2}", paramReq.lTopSid, paramReq.lSubSid, paramReq.lPresenterUid));
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);

                    // A failure for a room the user has already left is only logged, not retried.
                    if (paramReq.lPresenterUid != lPid || paramReq.lTopSid != lTid || paramReq.lSubSid != lSid)
                    {
                        return;
                    }

                    //重试
                    _iRequestLivingInfoTryCount++;
                    // The first two failures retry; the third stops, giving three attempts in
                    // total.
                    if (_iRequestLivingInfoTryCount < kMaxRequestLivingInfoTryCount)
                    {
                        ReqLivingInfo(paramReq.lTopSid, paramReq.lSubSid, paramReq.lPresenterUid);
                    }
                    return;
                }

                _iRequestLivingInfoTryCount = 0;

                bIsSecretRoom = (iCode == 905);

                if (bIsSecretRoom)
                {
                    HandleNoneLiving();
                    return;
                }

                ZENTERIX.GetLivingInfoRsp LivingInfo = WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(packet);
                if (LivingInfo != null && LivingInfo.tNotice != null && LivingInfo.tNotice.vStreamInfo != null && LivingInfo.tNotice.vStreamInfo.Count > 0)
                {
                    // A late reply for a room that is no longer selected is dropped without
                    // changing the player.
                    if (LivingInfo.tNotice.lPresenterUid != lPid || LivingInfo.tNotice.lChannelId != lTid || LivingInfo.tNotice.lSubChannelId != lSid)
                    {
                        return;
                    }

                    // Nothing plays before the host has loaded the page or while the first-screen
                    // layout is hidden.
                    if (bLoaded == false || !bFristScreenLayoutVisbile)
                    {
                        HandleNoneLiving();
                        return;
                    }

                    bIsJiaoyouLive = (LivingInfo.tNotice.iSourceType == 10);
                    if (bIsJiaoyouLive)
                    {
                        ZENTERIX.GetMeetingStatByUidReq st = new ZENTERIX.GetMeetingStatByUidReq();
                        st.tId = CenterInfo.Instance().UserId();
                        st.lUid = LivingInfo.tNotice.lPresenterUid;

                        Zenterix.MessageBus.CmdNet.TafReq t2 = new Zenterix.MessageBus.CmdNet.TafReq();
                        t2.Pack = WupHelper.MakeupPacket<ZENTERIX.GetMeetingStatByUidReq>(st, "mfui", "getMeetingStatByPresenterUid");
                        // The meeting stat callback doesn't repeat the room check; it uses the
                        // captured reply for the Jiaoyou room.
                        t2.act3 = (UniPacket obj, object objCallBack, int iRetCode) =>
                        {
                            GetMeetingStatByUidRsp tRsp = WupHelper.PacketToResp<ZENTERIX.GetMeetingStatByUidRsp>(obj);
                            // The room counts as having video only when the context map holds
                            // has_video set exactly to "1"; any other value or a missing reply
                            // means no video.
                            if (tRsp != null && tRsp.tStat != null && tRsp.tStat.tStat != null && tRsp.tStat.tStat.mpContext.ContainsKey("has_video") && tRsp.tStat.tStat.mpContext["has_video"] == "1")
                            {
                                bIsJiaoyouLiveHasVideo = true;
                            }
                            else
                            {
                                bIsJiaoyouLiveHasVideo = false;
                            }

                            HandleJiaoYouLiving(LivingInfo, tRsp);
                        };

                        Zenterix.MessageBus.NetImpl.Impl.NetRequest(t2);
                    }
                    else
                    {
                        // The stream setting bit rate is passed as the live rate that
                        // GetStreamLine uses to build the stream lines.
                        HandleLivingStream(LivingInfo.tNotice, LivingInfo.tStreamSettingNotice.iBitRate);
                    }
                }
                else if (LivingInfo != null && LivingInfo.tNotice != null && LivingInfo.tNotice.iSourceType == 10 && LivingInfo.bIsLiving == 1)
                {
                    bIsJiaoyouLive = true;
                    {
                        ZENTERIX.GetMeetingStatByUidReq st = new ZENTERIX.GetMeetingStatByUidReq();
                        st.tId = CenterInfo.Instance().UserId();
                        st.lUid = LivingInfo.tNotice.lPresenterUid;
                        // Cleared before the request, so the flag reads false until the meeting
                        // stat reply arrives.
                        bIsJiaoyouLiveHasVideo = false;

                        Zenterix.MessageBus.CmdNet.TafReq t2 = new Zenterix.MessageBus.CmdNet.TafReq();
                        t2.Pack = WupHelper.MakeupPacket<ZENTERIX.GetMeetingStatByUidReq>(st, "mfui", "getMeetingStatByPresenterUid");
                        t2.act3 = (UniPacket obj, object objCallBack, int iRetCode) =>
                        {
                            GetMeetingStatByUidRsp tRsp = WupHelper.PacketToResp<ZENTERIX.GetMeetingStatByUidRsp>(obj);
                            if (tRsp != null && tRsp.tStat != null && tRsp.tStat.tStat != null && tRsp.tStat.tStat.mpContext.ContainsKey("has_video") && tRsp.tStat.tStat.mpContext["has_video"] == "1")
                            {
                                bIsJiaoyouLiveHasVideo = true;
                            }
                            else
                            {
                                bIsJiaoyouLiveHasVideo = false;
                            }

                            HandleJiaoYouLiving(LivingInfo, tRsp);
                        };

                        Zenterix.MessageBus.NetImpl.Impl.NetRequest(t2);
                    }
                }
                else
                {
                    HandleNoneLiving();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Enters a Jiaoyou room on the UI thread. It shows the refresh control without stream or
        /// line controls, calls LoadJiaoYouAction, and hands the serialized replies and viewer
        /// handle to ModuleManager. It then pushes the volume to the room and posts a report event.
        /// </summary>
        private void HandleJiaoYouLiving(ZENTERIX.GetLivingInfoRsp tRsp, ZENTERIX.GetMeetingStatByUidRsp meetingRsp)
        {
            try
            {
                if (tRsp == null || tRsp.tNotice == null)
                {
                    return;
                }

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        IsLiving = true;
                        ShowFresh = true;
                        ShowStream = false;
                        bCanChangeLine = false;
                        bPlayBtnVisible = false;

                        if (LoadJiaoYouAction != null) LoadJiaoYouAction();

                        JiaoYouRoom tRoom = new JiaoYouRoom();
                        tRoom.iType = JiaoYouRoom.RoomType.kHomeRoom;
                        tRoom.bAnchor = false;
                        tRoom.bLiving = (tRsp.bIsLiving == 1 ? true : false);
                        tRoom.lPid = tRsp.tNotice.lPresenterUid;
                        tRoom.lSid = tRsp.tNotice.lSubChannelId;
                        tRoom.lTid = tRsp.tNotice.lChannelId;
                        // exParam order matters to the receiver: serialized meeting stat bytes
                        // first, viewer handle second.
                        tRoom.exParam = new object[] { WupHelper.RespToBytes<ZENTERIX.GetMeetingStatByUidRsp>(meetingRsp).ToList(), iJiaoyouVideoViwerHandle };
                        tRoom.vData = WupHelper.RespToBytes<ZENTERIX.GetLivingInfoRsp>(tRsp).ToList();
                        ModuleManager.instance().EntryLivingRoom(tRoom, ModuleManager.ModuleType.Homepage);

                        NoticeJiaoYouSettingChange();

                        ReportEvent evt = new ReportEvent();
                        evt.sEventKey = "click/jiaoyou/pc/user";
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);
                    }
                    catch (Exception ex)
                    {

                    }
                });
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Plays a regular live stream. GetStreamLine fills the default stream and the available
        /// lines, the quality rule may pick a different stream, the UI is updated on the UI thread,
        /// and then the room ids are stored and the CDN token is requested.
        /// </summary>
        private void HandleLivingStream(ZENTERIX.BeginLiveNotice tNotice, Int32 LiveBitRate)
        {
            try
            {
                if (tNotice == null)
                {
                    return;
                }

                VideoStreamItem playingOut = new VideoStreamItem();
                ObservableCollection<VideoLineItem> vlines = new ObservableCollection<VideoLineItem>();
                bool bH265 = false;
                // Stored before GetPlayOutStreamByConfig, whose quality rule 0 compares against
                // it.
                _iDefaultBitRateFromServer = tNotice.iPCDefaultBitRate;

                StreamFunc.GetStreamLine(tNotice, ref playingOut, ref vlines, LiveBitRate, bH265);

                VideoStreamItem outStream = GetPlayOutStreamByConfig(playingOut, vlines);
                if (outStream != null)
                {
                    // A null result keeps the default stream chosen by GetStreamLine.
                    playingOut = outStream;
                }

                sNick = tNotice.sNick;
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        IsLiving = true;
                        ShowFresh = true;
                        ShowStream = true;

                        vLineItems = vlines;
                        PlayingStreamItem = playingOut;

                        UpdatevLineItemsCheckState();

                        // Line switching needs at least two lines, or one line with streams: a
                        // single line with three streams allows it, while a single empty line
                        // doesn't.
                        if (vLineItems == null || vLineItems.Count == 0)
                        {
                            bCanChangeLine = false;
                        }
                        else if (vLineItems.Count == 1)
                        {
                            if (vLineItems[0].vStreamItems == null || vLineItems[0].vStreamItems.Count == 0)
                            {
                                bCanChangeLine = false;
                            }
                            else
                            {
                                bCanChangeLine = true;
                            }
                        }
                        else
                        {
                            bCanChangeLine = true;
                        }

                        TafLog tafLog = new TafLog("HandleLivingStream  !!!!");
                       Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
                    }
                    catch
                    {
                    }
                });

                // Written before PlayingCndUri, which reports them as heartbeat keys.
                iLastLivingGameId = tNotice.iGameId;
                lLastLivingPid = tNotice.lPresenterUid;
                lLastLivingTid = tNotice.lChannelId;
                lLastLivingSid = tNotice.lSubChannelId;

                PlayingCndUri(playingOut);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Picks a stream by quality rule. Only the first line with the same CDN type as the
        /// current stream is examined. In it, the first stream whose bit rate, or LiveRate when
        /// that is 0, meets the rule wins; with rule 1 and rates 4000, 2000 and 1000, the stream at
        /// 1000 is picked. With no match, rule 1 takes the last stream and the other rules take the
        /// first. Null means keep the current stream.
        /// </summary>
        private VideoStreamItem GetPlayOutStreamByConfig(VideoStreamItem curOutStream, ObservableCollection<VideoLineItem> vlines)
        {
            VideoStreamItem configItem = null;

            if (vlines.Count <= 0)
            {
                return configItem;
            }

            if (curOutStream == null || curOutStream.MultiStreamInfo == null || curOutStream.StreamInfo == null)
            {
                return configItem;
            }

            try
            {
                foreach (VideoLineItem line in vlines)
                {
                    // Lines on another CDN are skipped, so the chosen stream stays on the CDN of
                    // the default stream.
                    if (line.sCdnType != curOutStream.StreamInfo.sCdnType)
                    {
                        continue;
                    }

                    bool bFind = false;
                    foreach (VideoStreamItem item in line.vStreamItems)
                    {
                        int iCurItemBitRate = (item.MultiStreamInfo.iBitRate > 0) ? item.MultiStreamInfo.iBitRate : item.LiveRate;
                        switch (_iVideoQualityConfig)
                        {
                            case 0://原画
                                if (iCurItemBitRate <= _iDefaultBitRateFromServer)
                                {
                                    configItem = item;
                                    bFind = true;
                                }
                                break;
                            case 1://流畅
                                if (iCurItemBitRate <= 1200)
                                {
                                    configItem = item;
                                    bFind = true;
                                }
                                break;
                            case 2://高清
                                if (iCurItemBitRate < 6000)
                                {
                                    configItem = item;
                                    bFind = true;
                                }
                                break;
                        }

                        if (bFind)
                        {
                            break;
                        }
                    }

                    // A match or an empty line ends the search; an empty line returns null.
                    if (bFind || line.vStreamItems.Count <= 0)
                    {
                        break;
                    }

                    //流畅取最后一档，默认取第一档
                    if (_iVideoQualityConfig == 1)
                    {
                        configItem = line.vStreamItems[line.vStreamItems.Count - 1];
                    }
                    else
                    {
                        configItem = line.vStreamItems[0];
                    }

                    // Only the first line on the matching CDN is used, even when later lines share
                    // that CDN.
                    break;
                }
            }
            catch
            {

            }

            return configItem;
        }

        /// <summary>
        /// Resets the player to the no-live state on the UI thread: it hides controls, clears
        /// lines, installs an empty stream item, stops media, shows the no-live text and clears the
        /// Jiaoyou flag.
        /// </summary>
        private void HandleNoneLiving()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                bPlayBtnVisible = false;
                ShowFresh = false;
                IsLiving = false;
                ShowStream = false;
                vLineItems.Clear();
                PlayingStreamItem = new VideoStreamItem();
                StopMediaAction?.Invoke();
                bNoLiveTextVisible = true;
                bIsJiaoyouLive = false;
            });
        }
        /// <summary>
        /// Checks the stream whose sCheckTag equals the playing stream's and unchecks all others
        /// across every line.
        /// </summary>
        private void UpdatevLineItemsCheckState()
        {
            if (vLineItems.Count <= 0 || PlayingStreamItem == null)
            {
                return;
            }

            foreach (VideoLineItem item in vLineItems)
            {
                foreach (var subItem in item.vStreamItems)
                {
                    subItem.bItemChecked = (PlayingStreamItem.sCheckTag == subItem.sCheckTag);
                }
            }
        }

        /// <summary>
        /// Requests a CDN token for a stream, passing the stream as TempObj so OnCdnTokenAction
        /// knows what to play. It then reports the last living room's ids as heartbeat keys and
        /// logs the request.
        /// </summary>
        private void PlayingCndUri(VideoStreamItem item)
        {
            try
            {
                if (item == null || item.MultiStreamInfo == null || item.StreamInfo == null)
                {
                    return;
                }

                ZENTERIX.GetCdnTokenReq gctr = new ZENTERIX.GetCdnTokenReq();
                gctr.stream_name = item.StreamInfo.sStreamName;
                gctr.cdn_type = item.StreamInfo.sCdnType;

                Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetCdnTokenReq>(gctr, "liveui", "getCdnTokenInfo");
                tafReq.TempObj = item;
                tafReq.act2 = OnCdnTokenAction;
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);

                MsgBus.CenterInfo.Instance().AddReportHeatBeatKey("cid", String.Format("{0}/{1}", lLastLivingTid, lLastLivingSid), true);
                MsgBus.CenterInfo.Instance().AddReportHeatBeatKey("ayyuid", lLastLivingPid.ToString(), true);
                MsgBus.CenterInfo.Instance().AddReportHeatBeatKey("game_id", iLastLivingGameId.ToString(), true);

                TafLog evtlog = new TafLog(string.Format("ZENTERIX.GetCdnTokenReq cdn_type={0},presenter_uid={1},stream_name={2}", gctr.cdn_type, gctr.presenter_uid, gctr.stream_name));
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(evtlog);
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Builds the play address and starts playback. The address is the FLV base, the stream
        /// name with .flv, and the anti-code as the query; a non-zero multi-stream bit rate appends
        /// a ratio, so base a, stream s, code k and rate 2000 give a/s.flv?k&amp;ratio=2000.
        /// is_h265 is always false here, and rate stays 0 for the original stream.
        /// </summary>
        private void OnCdnTokenAction(Wup.UniPacket pack, object obj)
        {
            try
            {
                ZENTERIX.GetCdnTokenRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetCdnTokenRsp>(pack);
                VideoStreamItem item = obj as VideoStreamItem;
                if (rsp == null || item == null)
                {
                    return;
                }
                int iRate = 0;
                bool bH265 = false;
                string flvUrl = "";

                if (item.MultiStreamInfo.iBitRate == 0)
                {
                    flvUrl = item.StreamInfo.sFlvUrl + "/" + item.StreamInfo.sStreamName + ".flv?" +
                           rsp.flv_anti_code;
                }
                else
                {
                    iRate = item.MultiStreamInfo.iBitRate;
                    flvUrl = item.StreamInfo.sFlvUrl + "/" + item.StreamInfo.sStreamName + ".flv?" +
                           rsp.flv_anti_code + "&ratio=" + item.MultiStreamInfo.iBitRate;
                }

                VideoStartInfo startInfo = new VideoStartInfo();
                startInfo.flv_url = flvUrl;
                startInfo.is_h265 = bH265;
                startInfo.rate = iRate;
                startInfo.rsp_flv_anticode = rsp.flv_anti_code;
                PlayMediaAction?.Invoke(startInfo, item);

                //播放视频
                bPlayBtnVisible = false;
                ShowFresh = true;
                ShowStream = true;

                TafLog tafLog = new TafLog(String.Format("flv={0},  IsHEVCSupport={1}, HEVCBitRate={2}, LineIndex={3}, IsH265={4}", flvUrl, item.StreamInfo.iIsHEVCSupport, item.MultiStreamInfo.iHEVCBitRate, item.LineIndex, bH265));
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
            catch (Exception ex)
            {
                TafLog tafLog = new TafLog(ex.Message,true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(tafLog);
            }
        }

        #endregion

        #region LIVE处理      
        /// <summary>
        /// Posts the current volume to the Jiaoyou room as a setting change.
        /// </summary>
        public void NoticeJiaoYouSettingChange()
        {
            try
            {
                HomePageNotice evt = new HomePageNotice();
                evt.eType = NoticeType.kJiaoyouSettingChange;
                SettingInfo info = new SettingInfo();
                info.iVoiceVolume = iVolumeValue;
                evt.obj = info;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);
            }
            catch
            {
            }
        }


        #endregion

        #region 订阅处理
        /// <summary>
        /// Reads whether the user subscribes to an item's presenter. It is skipped for uid 0 or
        /// without a login. The subscribe button is hidden until the reply, then shown again even
        /// if the reply can't be parsed. Bit 0 of iRelation means subscribed, so relation 3 reads
        /// as subscribed and 2 does not.
        /// </summary>
        void ReqSubscribeState(GameInfoItem videoItem)
        {
            if (videoItem.lUid == 0 || !CenterInfo.Instance().bLogined) return;

            videoItem.bSubscribeVisible = false;

            ZENTERIX.GetRelationReq req = new ZENTERIX.GetRelationReq();
            req.tId = MsgBus.CenterInfo.Instance().UserId();
            req.lUid = videoItem.lUid;

            Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
            tafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetRelationReq>(req, "huyauserui", "getRelation");
            tafReq.TempObj = videoItem;
            tafReq.act2 = (Wup.UniPacket pack, object objCallback) =>
            {
                GameInfoItem curSub = objCallback as GameInfoItem;
                if (curSub == null)
                {
                    return;
                }

                curSub.bSubscribeVisible = true;

                ZENTERIX.GetRelationRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetRelationRsp>(pack);
                if (rsp == null) return;
                int relation = rsp.tItem.iRelation;
                curSub.bSubscribe = ((relation & 0x01) == 0x01) ? true : false;
            };
            Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
        }


        /// <summary>
        /// Subscribes to an item's presenter with operation 1, hiding its button while the request
        /// runs. Code 929 triggers the login-expiry notice. Success requires code 0 and an empty
        /// message and notifies ActUpdateSubscribe with true. A non-empty message is shown in a box
        /// without a cancel button.
        /// </summary>
        public void ReqSubscribe(GameInfoItem videoItem)
        {
            try
            {
                if (videoItem.lUid == 0 || !CenterInfo.Instance().bLogined) return;

                ZENTERIX.ModRelationReq req = new ZENTERIX.ModRelationReq();
                req.tId = MsgBus.CenterInfo.Instance().UserId();
                req.lUid = videoItem.lUid;
                req.iOp = 1;
                videoItem.bSubscribeVisible = false;

                Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.ModRelationReq>(req, "huyauserui", "addSubscribe");
                tafReq.TempObj = videoItem;
                tafReq.act3 = (Wup.UniPacket pack, object objCallback, int iCode) =>
                {

                    GameInfoItem videoObjItem = objCallback as GameInfoItem;
                    if (videoObjItem == null)
                    {
                        return;
                    }

                    videoObjItem.bSubscribeVisible = true;

                    if (iCode == 929)
                    {
                        MsgBus.LocalCommImpl.Instance().PostMessage(LocalCommDefine.NotifyLoginExpiretion, null);
                        return;
                    }

                    ZENTERIX.ModRelationRsp rsp = WupHelper.PacketToResp<ZENTERIX.ModRelationRsp>(pack);
                    if (rsp == null) return;
                    videoObjItem.bSubscribe = ((iCode == 0) && (rsp.sMessage.Length == 0)) ? true : false;

                    if (videoObjItem.bSubscribe)
                    {
                        if (CenterInfo.Instance().ActUpdateSubscribe != null) CenterInfo.Instance().ActUpdateSubscribe(true);
                    }

                    if (rsp.sMessage.Length != 0)
                    {
                        MessageBoxReq evt = new MessageBoxReq();
                        evt.MsgText = rsp.sMessage;
                        evt.CancelVisible = false;
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Removes a subscription with operation 2, hiding the button while the request runs. Code
        /// 929 triggers the login-expiry notice, and a non-empty reply message is shown in a box.
        /// </summary>
        public void ReqDelSubscribe(GameInfoItem videoItem)
        {
            try
            {
                if (videoItem.lUid == 0 || !CenterInfo.Instance().bLogined) return;

                ZENTERIX.ModRelationReq req = new ZENTERIX.ModRelationReq();
                req.tId = MsgBus.CenterInfo.Instance().UserId();
                req.lUid = videoItem.lUid;
                req.iOp = 2;
                videoItem.bSubscribeVisible = false;

                Zenterix.MessageBus.CmdNet.TafReq tafReq = new Zenterix.MessageBus.CmdNet.TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<ZENTERIX.ModRelationReq>(req, "huyauserui", "delSubscribe");
                tafReq.TempObj = videoItem;
                tafReq.act3 = (Wup.UniPacket pack, object objCallback, int iCode) =>
                {
                    try
                    {
                        GameInfoItem videoObjItem = objCallback as GameInfoItem;
                        if (videoObjItem == null)
                        {
                            return;
                        }

                        videoObjItem.bSubscribeVisible = true;

                        if (iCode == 929)
                        {
                            MsgBus.LocalCommImpl.Instance().PostMessage(LocalCommDefine.NotifyLoginExpiretion, null);
                            return;
                        }

                        ZENTERIX.ModRelationRsp rsp = WupHelper.PacketToResp<ZENTERIX.ModRelationRsp>(pack);
                        if (rsp == null) return;
                        videoObjItem.bSubscribe = ((iCode == 0) && (rsp.sMessage.Length != 0)) ? true : false;

                        // When the item ends up not subscribed, listeners are told through
                        // ActUpdateSubscribe with false.
                        if (!videoObjItem.bSubscribe)
                        {
                            if (CenterInfo.Instance().ActUpdateSubscribe != null) CenterInfo.Instance().ActUpdateSubscribe(false);
                        }

                        if (rsp.sMessage.Length != 0)
                        {
                            MessageBoxReq evt = new MessageBoxReq();
                            evt.MsgText = rsp.sMessage;
                            evt.CancelVisible = false;
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);
                        }
                    }
                    catch
                    {
                    }
                };
                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch
            {
            }
        }
        #endregion

        #region 切换直播间左右按钮
        /// <summary>
        /// Moves playback to the previous room, stopping at index 0. It scrolls the strip to keep
        /// the item visible and queues delayed playback; an empty list is ignored.
        /// </summary>
        private RelayCommand _SwitchLiveLeftButtonCommand;
        public RelayCommand SwitchLiveLeftButtonCommand
        {
            get
            {
                return _SwitchLiveLeftButtonCommand ?? (_SwitchLiveLeftButtonCommand = new RelayCommand(() =>
                {
                    try
                    {
                        if (_vALLTagGameLiveList.Count <= 0)
                        {
                            return;
                        }

                        _iTagGameLiveShowItemIndex--;
                        if (_iTagGameLiveShowItemIndex < 0)
                        {
                            _iTagGameLiveShowItemIndex = 0;
                        }

                        EnsurePlayGameItemInShowLiveList();
                        DoDelayPlayLive();

                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/Video/Previous" });
                    }
                    catch
                    {
                    }
                }));
            }

        }

        /// <summary>
        /// Moves playback to the next room, stopping at the last index. It scrolls the strip to
        /// keep the item visible and queues delayed playback; an empty list is ignored.
        /// </summary>
        private RelayCommand _SwitchLiveRightButtonCommand;
        public RelayCommand SwitchLiveRightButtonCommand
        {
            get
            {
                return _SwitchLiveRightButtonCommand ?? (_SwitchLiveRightButtonCommand = new RelayCommand(() =>
                {
                    try
                    {
                        if (_vALLTagGameLiveList.Count <= 0)
                        {
                            return;
                        }

                        _iTagGameLiveShowItemIndex++;
                        if (_iTagGameLiveShowItemIndex > _vALLTagGameLiveList.Count - 1)
                        {
                            _iTagGameLiveShowItemIndex = _vALLTagGameLiveList.Count - 1;
                        }

                        var gameLiveItem = _vALLTagGameLiveList[_iTagGameLiveShowItemIndex];

                        EnsurePlayGameItemInShowLiveList();
                        DoDelayPlayLive();
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/Video/Next" });
                    }
                    catch
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Keeps the item to play inside the visible strip. If the item is already on the page,
        /// only the checked states change. Otherwise the page steps forward or back by the page
        /// size until it contains the item, and then the page is rebuilt. Example: page size 4
        /// showing 0 to 3, moving to index 4 sets the start to 4 and the end to 7.
        /// </summary>
        private void EnsurePlayGameItemInShowLiveList()
        {
            try
            {
                if (_vALLTagGameLiveList.Count <= 0)
                {
                    return;
                }

                //先查找一下当前的位置在显示的列表中是不是
                if (_vALLTagGameLiveList.Count > _iTagGameLiveListMaxCount)
                {
                    _iTagGameLiveListShowCount = _iTagGameLiveListMaxCount;
                }
                else
                {
                    _iTagGameLiveListShowCount = _vALLTagGameLiveList.Count;
                }

                Int32 iListEndIndex = _iTagGameLiveItemStartIndex + _iTagGameLiveListShowCount - 1;
                if (iListEndIndex > _vALLTagGameLiveList.Count - 1)
                {
                    iListEndIndex = _vALLGameTagList.Count - 1;
                }

                //不在显示列表中，显示列表要求全部刷新
                if (_iTagGameLiveShowItemIndex >= _iTagGameLiveItemStartIndex && _iTagGameLiveShowItemIndex <= iListEndIndex)
                {
                    for (Int32 i = 0; i < vCurGameShowList.Count; i++)
                    {
                        vCurGameShowList[i].bIsChecked = (_iTagGameLiveItemStartIndex + i == _iTagGameLiveShowItemIndex);
                    }

                }
                else
                {
                    do
                    {
                        // Moving forward starts the next page right after the old end and caps the
                        // new end at the last item.
                        if (_iTagGameLiveShowItemIndex > iListEndIndex)
                        {
                            _iTagGameLiveItemStartIndex = iListEndIndex + 1;
                            iListEndIndex += _iTagGameLiveListShowCount;
                            if (iListEndIndex > _vALLTagGameLiveList.Count - 1)
                            {
                                iListEndIndex = _vALLTagGameLiveList.Count - 1;
                            }
                        }
                        else
                        {
                            // Moving back by a whole page; the clamp below stops at 0.
                            _iTagGameLiveItemStartIndex -= _iTagGameLiveListShowCount;
                        }


                        if (_iTagGameLiveItemStartIndex < 0)
                        {
                            _iTagGameLiveItemStartIndex = 0;
                        }

                    } while (!(_iTagGameLiveShowItemIndex >= _iTagGameLiveItemStartIndex && _iTagGameLiveShowItemIndex <= iListEndIndex));

                    // The page is rebuilt only when the start moved; the in-page case above edits
                    // checks directly.
                    AdjustTagGameLiveShowCount();
                }
            }
            catch
            {
            }
        }


        #endregion

        #region tag游戏按钮列表的左右切换响应

        /// <summary>
        /// Pages the tags back by one page, stopping at 0.
        /// </summary>
        private RelayCommand _gameTagLeftButtonCommand;
        public RelayCommand GameTagLeftButtonCommand
        {
            get
            {
                return _gameTagLeftButtonCommand ?? (_gameTagLeftButtonCommand = new RelayCommand(() =>
                {
                    _iTagItemStartIndex -= _iGameTagListShowCount;
                    if (_iTagItemStartIndex < 0)
                    {
                        _iTagItemStartIndex = 0;
                    }

                    AdjustGameTagShowCount();

                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/Previous" });
                }));
            }

        }

        /// <summary>
        /// Pages the tags forward. A start past the end becomes the last full page, and
        /// AdjustGameTagShowCount clamps further: 10 tags with page size 4 go from start 4 to 8,
        /// which is then pulled back to 6.
        /// </summary>
        private RelayCommand _gameTagRightButtonCommand;
        public RelayCommand GameTagRightButtonCommand
        {
            get
            {
                return _gameTagRightButtonCommand ?? (_gameTagRightButtonCommand = new RelayCommand(() =>
                {
                    _iTagItemStartIndex += _iGameTagListShowCount;
                    if (_iTagItemStartIndex >= _vALLGameTagList.Count)
                    {
                        _iTagItemStartIndex = _vALLGameTagList.Count - _iGameTagListShowCount;
                    }

                    AdjustGameTagShowCount();
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/Next" });
                }));

            }
        }


        private RelayCommand _gameTagLiveLeftButtonCommand;
        public RelayCommand GameTagLiveLeftButtonCommand
        {
            get
            {
                return _gameTagLiveLeftButtonCommand ?? (_gameTagLiveLeftButtonCommand = new RelayCommand(() =>
                {
                    DoTagLiveLeftButtonClick();

                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/List/Previous" });
                }));
            }
        }

        /// <summary>
        /// Pages the live strip back by one page, stopping at 0, without changing which item plays.
        /// </summary>
        public void DoTagLiveLeftButtonClick()
        {
            _iTagGameLiveItemStartIndex -= _iTagGameLiveListShowCount;
            if (_iTagGameLiveItemStartIndex < 0)
            {
                _iTagGameLiveItemStartIndex = 0;
            }

            AdjustTagGameLiveShowCount();
        }

        private RelayCommand _gameTagLiveRightButtonCommand;
        public RelayCommand GameTagLiveRightButtonCommand
        {
            get
            {
                return _gameTagLiveRightButtonCommand ?? (_gameTagLiveRightButtonCommand = new RelayCommand(() =>
                {
                    DoTagLiveRightButtonClick();
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/List/Next" });
                }));
            }
        }

        /// <summary>
        /// Pages the live strip forward without changing which item plays. A start past the end
        /// becomes the last full page: 20 items, page size 4 and start 16 give 20, so the start
        /// stays 16.
        /// </summary>
        public void DoTagLiveRightButtonClick()
        {
            _iTagGameLiveItemStartIndex += _iTagGameLiveListShowCount;
            if (_iTagGameLiveItemStartIndex >= _vALLTagGameLiveList.Count)
            {
                _iTagGameLiveItemStartIndex = _vALLTagGameLiveList.Count - _iTagGameLiveListShowCount;
            }

            AdjustTagGameLiveShowCount();
        }

        /// <summary>
        /// Edits the custom game tabs in a modal window. The tabs from index 3 on are passed in.
        /// When the window reports changes, the list is rebuilt with the three fixed tabs first and
        /// the chosen games after them. If the selected custom game was removed, selection falls
        /// back to hot recommendations and reloads. The tag row then returns to the first page at
        /// the last known width.
        /// </summary>
        private RelayCommand _customGameTagButtonCommand;
        public RelayCommand CustomGameTagButtonCommand
        {
            get
            {
                return _customGameTagButtonCommand ?? (_customGameTagButtonCommand = new RelayCommand(() =>
                {
                    try
                    {
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = @"Audience/HomePage_New/CategoriesPage/Customize" });

                        List<GameTagItem> vOldCustomGameList = new List<GameTagItem>();

                        if (_vALLGameTagList.Count > 3)
                        {
                            for (int i = 3; i < _vALLGameTagList.Count; i++)
                            {
                                vOldCustomGameList.Add(_vALLGameTagList[i]);
                            }
                        }

                        CustomGameTagWindow wnd = new CustomGameTagWindow(vOldCustomGameList);
                        wnd.Owner = System.Windows.Application.Current.MainWindow;
                        wnd.ShowDialog();

                        if (wnd.HasModifidTag())
                        {
                            List<CustomLiveTagViewModel.SelectGameItemInfo> vSelectList = wnd.GetSelectedTagItemList();
                            List<GameTagItem> vNewGameTagList = new List<GameTagItem>();
                            vNewGameTagList.Add(_vALLGameTagList[0]);
                            vNewGameTagList.Add(_vALLGameTagList[1]);
                            vNewGameTagList.Add(_vALLGameTagList[2]);

                            // A selection on a fixed tab always survives the edit; only a custom
                            // game selection has to be found among the new choices.
                            bool bCurSelGameExist = (_eCurrentSelectTagItemType == GameTagTpye.kCommonGame) ? false : true;
                            foreach (CustomLiveTagViewModel.SelectGameItemInfo item in vSelectList)
                            {
                                GameTagItem gameTagItem = new GameTagItem();
                                gameTagItem.sName = item.sName;
                                gameTagItem.iGameID = item.iGameID;
                                gameTagItem.eTagType = GameTagTpye.kCommonGame;
                                vNewGameTagList.Add(gameTagItem);
                                if (!bCurSelGameExist)
                                {
                                    bCurSelGameExist = (_iCurrentSelectTagItemGameId == item.iGameID);
                                }
                            }

                            _vALLGameTagList = vNewGameTagList;
                            //判断原先是否选中自定义游戏项，如果没选中，则指向热门推荐项
                            if (!bCurSelGameExist)
                            {
                                _iCurrentSelectTagItemGameId = 0;
                                _eCurrentSelectTagItemType = GameTagTpye.kHotRecommend;
                                RefreshSelTagItem();
                            }

                            _iTagItemStartIndex = 0;

                            // With no width recorded yet (0), the width handler returns at once
                            // and leaves the tags unchanged.
                            AdjustGameTagShowCountOnListWidthChange(_iGameTagListWidth);
                        }
                    }
                    catch
                    {
                    }
                }));
            }
        }

        /// <summary>
        /// Fetches the first page of recommended rooms for a game id; hot recommendations use 0.
        /// The reply is ignored if the user has since moved to the subscription or competition tab
        /// or to another game. A reply that can't be parsed counts toward the shared retry limit. A
        /// good reply is converted, cached and installed.
        /// </summary>
        private void RequestGameList(Int32 iGameId)
        {
            try
            {
                UserRecListReq subReq = new UserRecListReq();
                subReq.tId = MsgBus.CenterInfo.Instance().UserId();
                subReq.vContext = new List<byte>();
                subReq.iContentType = 0;
                subReq.iGameId = iGameId;
                subReq.tLocation = new LocationPos();
                subReq.sFilterTagId = "";

                PcUserRecListReq req = new PcUserRecListReq();
                req.iPage = 0;
                req.tSubReq = subReq;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<PcUserRecListReq>(req, @"mobileui", @"getPcRecListByGame");
                tafReq.act2 = (UniPacket pack, Object obj) =>
                {
                    try
                    {
                        if (_eCurrentSelectTagItemType == GameTagTpye.kMySubScribe || _eCurrentSelectTagItemType == GameTagTpye.kCompetition
                            || _iCurrentSelectTagItemGameId != iGameId)
                        {
                            return;
                        }

                        PcUserRecListRsp rsp = WupHelper.PacketToResp<PcUserRecListRsp>(pack);
                        if (rsp == null || rsp.tSubRsp == null)
                        {
                            _iTagLiveListTryCount++;
                            if (_iTagLiveListTryCount < kMaxTryCount)
                            {
                                RequestGameList(iGameId);
                            }

                            return;
                        }

                        _iTagLiveListTryCount = 0;

                        List<GameInfoItem> gameLiveList = HandleGamePageLiveList(rsp);
                        // Cached under the current tab type, because hot recommendations and
                        // custom games share this request.
                        UpdateLiveListCache(_eCurrentSelectTagItemType, iGameId, gameLiveList);
                        UpdateTagGameLiveList(gameLiveList);
                    }
                    catch (Exception ex)
                    {
                    }
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Installs a tab's live list. A null list clears the current list object, which may also
        /// be held by a cache entry, since lists are stored by reference. It resets paging and the
        /// play index to the first item. Then, on the UI thread, it re-pages a non-empty list or
        /// stops playback and zeroes the room ids, and updates the panels.
        /// </summary>
        private void UpdateTagGameLiveList(List<GameInfoItem> vNewList)
        {
            if (vNewList == null)
            {
                _vALLTagGameLiveList.Clear();
            }
            else
            {
                _vALLTagGameLiveList = vNewList;
            }

            // Both indexes return to 0, so a new list always starts on its first page with its
            // first item.
            _iTagGameLiveItemStartIndex = 0;
            _iTagGameLiveShowItemIndex = 0;

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
           {
               try
               {
                   if (_vALLTagGameLiveList.Count > 0)
                   {
                       if (!_bHasInitLiveList)
                       {
                           // Before the first list, the width handler itself performs the start-up
                           // selection and optional playback.
                           AdjustTagGameLiveShowCountOnListWidthChange(_iTagGameLiveListWidth);
                       }
                       else
                       {
                           AdjustTagGameLiveShowCountOnListWidthChange(_iTagGameLiveListWidth);
                           // The page has already been swapped in at this point because this runs
                           // on the UI thread, so index 0 is the first item of the new list.
                           vCurGameShowList[0].bIsChecked = true;
                           DelayPlayGameInfoItem(vCurGameShowList[0]);
                       }
                   }
                   else
                   {
                       HandleNoneLiving();

                       lPid = 0;
                       lTid = 0;
                       lSid = 0;
                   }

                   bTagLiveListEmptyPannelVisible = _vALLTagGameLiveList.Count > 0 ? false : true;
                   bIsMySubScribedTag = _eCurrentSelectTagItemType == GameTagTpye.kMySubScribe ? true : false;
               }
               catch
               {
               }
           });

        }

        /// <summary>
        /// Converts recommendation items into live items. Only content type 1 is kept, up to 40. An
        /// empty cover gets a default image. Room ids come from the action query, and corner marks
        /// become audience count and labels. An exception returns null.
        /// </summary>
        private List<GameInfoItem> HandleGamePageLiveList(PcUserRecListRsp rsp)
        {
            try
            {
                List<GameInfoItem> vNewList = new List<GameInfoItem>();
                if (rsp != null && rsp.tSubRsp.vItems != null)
                {
                    foreach (UserRecItem item in rsp.tSubRsp.vItems)
                    {
                        if (vNewList.Count >= 40)
                        {
                            break;
                        }
                        if (item != null && item.iContentType == 1)
                        {
                            GameInfoItem itemInfo = new GameInfoItem();
                            itemInfo.sVideoCaptureUrl = item.sCoverUrl;
                            if (itemInfo.sVideoCaptureUrl == "")
                            {
                                itemInfo.sVideoCaptureUrl = @"pack://application:,,,/Zenterix.ViewFrame.HomePageEx;Component/Resources/default_video_icon.png";
                            }
                            itemInfo.sLiveDesc = item.sTitle;
                            itemInfo.sAvatarUrl = item.sAvatar;
                            itemInfo.sNick = item.sNickName;
                            // Ids come from the query part of sAction; a value that doesn't parse
                            // leaves the field unchanged.
                            Dictionary<String, string> attribute = _analysisActionString(item.sAction);
                            if (attribute != null && attribute.Count > 0)
                            {
                                if (attribute.ContainsKey("channelid"))
                                {
                                    try
                                    {
                                        itemInfo.lChannelId = Int64.Parse(attribute["channelid"].ToString());
                                    }
                                    catch
                                    {
                                    }
                                }

                                if (attribute.ContainsKey("subid"))
                                {
                                    try
                                    {
                                        itemInfo.lSubchannel = Int64.Parse(attribute["subid"].ToString());
                                    }
                                    catch
                                    {
                                    }
                                }

                                if (attribute.ContainsKey("liveuid"))
                                {
                                    try
                                    {
                                        itemInfo.lUid = Int64.Parse(attribute["liveuid"].ToString());
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (item.vCornerMarks != null)
                                {
                                    String sBluRay = "";
                                    foreach (CornerMark mark in item.vCornerMarks)
                                    {
                                        // Position 4 holds the audience count. Position 2 adds
                                        // labels while fewer than two exist, holding back text
                                        // containing the blu-ray marker. Position 1 adds labels
                                        // except those containing either of two excluded phrases.
                                        if (mark.iPos == 4)//右下角的位置是在线人数
                                        {
                                            itemInfo.sAudienceCount = mark.sText;
                                        }
                                        else if (mark.iPos == 2 && itemInfo.vLableList.Count < 2)
                                        {
                                            //右上角的位置是蓝光信息
                                            if (!String.IsNullOrEmpty(mark.sText))
                                            {
                                                // Blu-ray text is held back and appended after the
                                                // other labels, only if fewer than two labels exist
                                                // by then.
                                                if (mark.sText.IndexOf("蓝光") != -1)
                                                {
                                                    sBluRay = mark.sText;
                                                }
                                                else
                                                {
                                                    itemInfo.vLableList.Add(mark.sText);
                                                }
                                            }
                                        }
                                        else if (mark.iPos == 1)
                                        {
                                            //左上角位置是付费标志
                                            //位置1的信息是目前用来体现“上电视”、“海上寻宝”的标志
                                            if (!String.IsNullOrEmpty(mark.sText) && mark.sText.IndexOf("上电视") == -1 && mark.sText.IndexOf("海上寻宝") == -1)
                                            {
                                                itemInfo.vLableList.Add(mark.sText);
                                            }
                                        }
                                    }

                                    if (sBluRay.Length > 0 && itemInfo.vLableList.Count < 2)
                                    {
                                        itemInfo.vLableList.Add(sBluRay);
                                    }
                                }
                            }

                            itemInfo.bShowAudienceCount = itemInfo.sAudienceCount.Length > 0 ? true : false;

                            vNewList.Add(itemInfo);
                        }
                    }
                }

                return vNewList;
            }
            catch (Exception ex)
            {

            }

            return null;
        }

        /// <summary>
        /// Puts the subscription tab into its logged-out state: shows the login panel, disables the
        /// strip arrows, stops playback and zeroes the room ids.
        /// </summary>
        private void HandleMySucribeInUnLogin()
        {
            try
            {
                bNotLoginPanelVisible = true;
                bTagGameLiveLeftBtnEnable = false;
                bTagGameLiveRightBtnEnable = false;

                HandleNoneLiving();

                lPid = 0;
                lTid = 0;
                lSid = 0;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Fetches the subscribed presenters of the logged-in user. Without a login, it shows the
        /// logged-out state: a full reset once a list has been shown, or only the panel and arrows
        /// before that. Replies are dropped if the tab has changed. A reply that can't be parsed
        /// counts toward the shared retry limit, and the list is installed without caching.
        /// </summary>
        private void RequestMySubscribeList()
        {
            try
            {
                if (!CenterInfo.Instance().bLogined)
                {
                    if (_bHasInitLiveList)
                    {
                        HandleMySucribeInUnLogin();
                    }
                    else
                    {
                        bNotLoginPanelVisible = true;
                        bTagGameLiveLeftBtnEnable = false;
                        bTagGameLiveRightBtnEnable = false;
                    }

                    return;
                }
                else
                {
                    bNotLoginPanelVisible = false;
                }

                SubscribeToListReq req = new SubscribeToListReq();

                req.tId = MsgBus.CenterInfo.Instance().UserId();
                req.tFrom = new Subscriber();
                // The subscriber is identified by type 1 and the user's uid as text.
                req.tFrom.iType = 1;
                req.tFrom.sKey = MsgBus.CenterInfo.Instance().UserId().lUid.ToString();

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket<SubscribeToListReq>(req, @"huyauserui", @"getSubscribeToUserList");
                tafReq.act = (UniPacket pack) =>
                {
                    try
                    {
                        if (_eCurrentSelectTagItemType != GameTagTpye.kMySubScribe)
                        {
                            return;
                        }

                        SubscribeToUserListRsp rsp = WupHelper.PacketToResp<SubscribeToUserListRsp>(pack);
                        if (rsp == null)
                        {
                            _iTagLiveListTryCount++;
                            if (_iTagLiveListTryCount < kMaxTryCount)
                            {
                                RequestMySubscribeList();
                            }

                            return;
                        }

                        _iTagLiveListTryCount = 0;

                        //构建直播列表
                        List<GameInfoItem> vNewList = new List<GameInfoItem>();
                        foreach (SubscriberStat eachItem in rsp.vSubscribers)
                        {
                            GameInfoItem item = new GameInfoItem();
                            item.bLive = eachItem.bLiving;
                            // A living presenter is filled from the live record, including a
                            // formatted audience count. An offline one is filled from the profile,
                            // with its signature as the description and no audience count.
                            if (eachItem.bLiving)
                            {
                                item.lUid = eachItem.tLive.lUid;
                                item.lChannelId = eachItem.tLive.lChannelId;
                                item.lSubchannel = eachItem.tLive.lSubchannel;

                                item.sAudienceCount = GetAudienceCountShowString(eachItem.tLive.iAttendeeCount.ToString());

                                item.sNick = eachItem.tLive.sNick;
                                item.sLiveDesc = eachItem.tLive.sLiveDesc;
                                if (eachItem.tLive.sGameName.Length > 0)
                                {
                                    item.vLableList.Add(eachItem.tLive.sGameName);
                                }
                                item.sAvatarUrl = eachItem.tLive.sAvatarUrl;
                            }
                            else
                            {
                                item.lUid = eachItem.tUserProfile.tUserBase.lUid;
                                item.sNick = eachItem.tUserProfile.tPresenterBase.sPresenterName;
                                item.sLiveDesc = eachItem.tUserProfile.tUserBase.sSign;
                                item.sAvatarUrl = eachItem.tUserProfile.tUserBase.sAvatarUrl;

                                if (eachItem.tLive != null && eachItem.tLive.sGameName.Length != 0)
                                {
                                    item.vLableList.Add(eachItem.tLive.sGameName);
                                }
                            }

                            item.bShowAudienceCount = item.sAudienceCount.Length > 0 ? true : false;

                            vNewList.Add(item);
                        }

                        UpdateTagGameLiveList(vNewList);
                    }
                    catch
                    {
                    }
                };

                Zenterix.MessageBus.NetImpl.Impl.NetRequest(tafReq);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Requests the recommended competition rooms over HTTP;
        /// OnRequestRecommendMatchGameLiveListFinish receives the body.
        /// </summary>
        private void RequestRecommendMatchGameLiveList()
        {
            HttpGetReq req = new HttpGetReq();
            req.sUrl = _sCompetitionNetReqDomain + @"/cache.php?m=InternationMatchApi&do=getIndexMatchRecommend";
            req.actCallback = new Action<String, Object>(OnRequestRecommendMatchGameLiveListFinish);

            Zenterix.MessageBus.NetImpl.Impl.HttpGetRequest(req);
        }

        /// <summary>
        /// Parses the competition reply. It requires status 200 and a data element, reads up to 20
        /// entries from hotLivedataLs, installs them and caches them under the competition tab with
        /// game 0. The reply is ignored if the tab has changed, and any parse error leaves the
        /// current list in place.
        /// </summary>
        private void OnRequestRecommendMatchGameLiveListFinish(String sResponse, Object objCallback)
        {
            if (sResponse.Length <= 0)
            {
                return;
            }

            try
            {
                if (_eCurrentSelectTagItemType != GameTagTpye.kCompetition)
                {
                    return;
                }

                if (sResponse.Length <= 0)
                {
                    _iTagLiveListTryCount++;
                    if (_iTagLiveListTryCount < kMaxTryCount)
                    {
                        RequestRecommendMatchGameLiveList();
                    }

                    return;
                }

                _iTagLiveListTryCount = 0;

                String sValueString = "";
                JObject jsRetObj = (JObject)JsonConvert.DeserializeObject(sResponse);

                if (GetJsonElementDataString(jsRetObj, "status", ref sValueString) == false)
                {
                    return;
                }

                // The status is compared as text, so a numeric 200 and a string "200" both pass.
                if (sValueString != "200")
                {
                    return;
                }

                if (GetJsonElementDataString(jsRetObj, "data", ref sValueString) == false)
                {
                    return;
                }

                // The data element is read as text and parsed again, which works whether the
                // server sends an object or a JSON string.
                JObject dataJsonObj = (JObject)JsonConvert.DeserializeObject(sValueString);
                if (dataJsonObj == null)
                {
                    return;
                }

                List<GameInfoItem> vTempGameInfoList = new List<GameInfoItem>();

                if (GetJsonElementDataString(dataJsonObj, "hotLivedataLs", ref sValueString) == true)
                {
                    JArray arr = JArray.Parse(sValueString);
                    for (int i = 0; i < arr.Count; i++)
                    {
                        if (vTempGameInfoList.Count >= 20)
                        {
                            break;
                        }

                        var item = (JObject)arr[i];
                        if (item != null)
                        {
                            GameInfoItem itemInfo = GetTagMatchGameLiveItemByJsonObject(item);
                            if (itemInfo != null)
                            {
                                vTempGameInfoList.Add(itemInfo);
                            }
                        }
                    }
                }

                UpdateTagGameLiveList(vTempGameInfoList);
                UpdateLiveListCache(GameTagTpye.kCompetition, 0, vTempGameInfoList);
            }
            catch
            {
            }

        }

        #endregion
        #region 直播处理

        /// <summary>
        /// Parses the query part of an action string into pairs. For
        /// "x?channelid=5&amp;subid=6&amp;liveuid=7&amp;flag", it returns channelid 5, subid 6 and
        /// liveuid 7 and skips flag. A null or empty string, or one with zero or several question
        /// marks, gives an empty map. A duplicate key throws in Add and is caught, returning the
        /// pairs read so far.
        /// </summary>
        private Dictionary<String, String> _analysisActionString(string sAction)
        {
            Dictionary<string, string> dicAttribute = new Dictionary<string, string>();
            try
            {
                if (sAction == null || sAction.Length == 0)
                {
                    return dicAttribute;
                }

                if (!sAction.Contains("?"))
                {
                    return dicAttribute;
                }

                Char cSplitChar = '?';
                String[] arrSplitTemp = sAction.Split(cSplitChar);
                if (arrSplitTemp == null || arrSplitTemp.Length != 2)
                {
                    return dicAttribute;
                }

                cSplitChar = '&';
                String[] attribute = arrSplitTemp[1].Split(cSplitChar);
                if (attribute == null || attribute.Length == 0)
                {
                    return dicAttribute;
                }

                cSplitChar = '=';
                foreach (String item in attribute)
                {
                    if (!item.Contains("="))
                    {
                        continue;
                    }

                    String[] arrTemp = item.Split(cSplitChar);
                    // Parts with more than one equals sign are skipped, so values containing = are
                    // dropped.
                    if (arrTemp == null || arrTemp.Length != 2)
                    {
                        continue;
                    }

                    dicAttribute.Add(arrTemp[0], arrTemp[1]);
                }

            }
            catch (Exception ex)
            {
            }

            return dicAttribute;
        }

        /// <summary>
        /// Builds a live item from one competition entry. Each field is set only when present. Ids
        /// that don't parse become 0. The game name becomes a label, and a blu-ray flag of "1" with
        /// a bit rate adds a label made of the blu-ray marker followed by that rate.
        /// </summary>
        private GameInfoItem GetTagMatchGameLiveItemByJsonObject(JObject JsObj)
        {
            if (JsObj == null)
            {
                return null;
            }

            try
            {
                String sValueString = "";
                GameInfoItem gameInfoItem = new GameInfoItem();
                if (GetJsonElementDataString(JsObj, "avatar180", ref sValueString) == true)
                {
                    gameInfoItem.sAvatarUrl = sValueString;
                }

                if (GetJsonElementDataString(JsObj, "nick", ref sValueString) == true)
                {
                    gameInfoItem.sNick = sValueString;
                }

                if (GetJsonElementDataString(JsObj, "totalCount", ref sValueString) == true)
                {
                    gameInfoItem.sAudienceCount = GetAudienceCountShowString(sValueString);
                }

                if (GetJsonElementDataString(JsObj, "introduction", ref sValueString) == true)
                {
                    gameInfoItem.sLiveDesc = sValueString;
                }

                if (GetJsonElementDataString(JsObj, "uid", ref sValueString) == true)
                {
                    gameInfoItem.lUid = GetLongVauleByString(sValueString);
                }

                if (GetJsonElementDataString(JsObj, "channel", ref sValueString) == true)
                {
                    gameInfoItem.lChannelId = GetLongVauleByString(sValueString);
                }

                if (GetJsonElementDataString(JsObj, "liveChannel", ref sValueString) == true)
                {
                    gameInfoItem.lSubchannel = GetLongVauleByString(sValueString);
                }

                //游戏名
                if (GetJsonElementDataString(JsObj, "recommendTagName", ref sValueString) == true && sValueString.Length > 0)
                {
                    gameInfoItem.vLableList.Add(sValueString);
                }

                //蓝光码率
                bool bBluRay = false;
                if (GetJsonElementDataString(JsObj, "isBluRay", ref sValueString) == true)
                {
                    bBluRay = (sValueString == "1") ? true : false;
                }
                String sBlurayBitRate = "";
                if (GetJsonElementDataString(JsObj, "bluRayMBitRate", ref sValueString) == true)
                {
                    sBlurayBitRate = sValueString;
                }
                if (bBluRay && sBlurayBitRate.Length > 0)
                {
                    gameInfoItem.vLableList.Add("蓝光" + sBlurayBitRate);
                }

                gameInfoItem.bShowAudienceCount = gameInfoItem.sAudienceCount.Length > 0 ? true : false;

                return gameInfoItem;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Parses a 64-bit id, returning 0 for text that isn't a number.
        /// </summary>
        private Int64 GetLongVauleByString(string sLongValue)
        {
            try
            {
                return Int64.Parse(sLongValue);
            }
            catch
            {
            }

            return 0;
        }

        /// <summary>
        /// Formats an audience count. Up to 9999 the text is returned unchanged. Above that it is
        /// rounded to the nearest thousand and shown in units of ten thousand with one decimal:
        /// 12345 becomes 12845 after adding 500, giving "1.2万", while 99999 gives "10万" because the
        /// decimal is dropped when it is 0. Empty, zero or negative values give an empty string,
        /// and text that doesn't parse is returned unchanged.
        /// </summary>
        private String GetAudienceCountShowString(String sCount)
        {
            try
            {
                if (sCount.Length <= 0)
                {
                    return "";
                }

                Int64 iCountValue = Int64.Parse(sCount);

                if (iCountValue <= 0)
                {
                    return "";
                }

                if (iCountValue > 9999)
                {
                    Int64 iTempValue = iCountValue + 500;
                    Int64 iTempPow = iTempValue / 10000;
                    Int64 iTempPos = (iTempValue % 10000) / 1000;

                    if (iTempPos > 0)
                    {
                        return String.Format("{0}.{1}万", iTempPow, iTempPos);
                    }
                    else
                    {
                        return iTempPow + "万";
                    }
                }

                return sCount;
            }
            catch
            {
            }

            return sCount;
        }

        /// <summary>
        /// Reads a JSON element as text. A missing element or null object returns false with an
        /// empty string. A string value yields its raw text, and a number or nested object yields
        /// its JSON text.
        /// </summary>
        bool GetJsonElementDataString(JObject JsObj, string sElementName, ref string sDataString)
        {
            sDataString = "";
            try
            {
                if (JsObj == null)
                {
                    return false;
                }

                JToken tokenReturn = JsObj.GetValue(sElementName);
                if (tokenReturn == null)
                {
                    return false;
                }

                sDataString = tokenReturn.ToString();

                return true;
            }
            catch
            {

            }

            return false;
        }
        #endregion

        /// <summary>
        /// Advances the living icon on the timer thread: it shows the current frame, then moves the
        /// index on, wrapping 6 back to 0.
        /// </summary>
        void LivingAminTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                sLivingIcon = @"pack://application:,,,/Zenterix.ViewFrame.HomePageEx;Component/Resources/FirstScreen/anim_living/" + iLivingIconIndex.ToString() + ".png";
                iLivingIconIndex = (iLivingIconIndex + 1) % kLivingAnimFrameCount;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Plays the queued item on the timer thread. Stopping first makes the timer fire once per
        /// DoDelayPlayLive. Nothing plays while the first-screen layout is hidden or when the index
        /// is outside the current list.
        /// </summary>
        private void DelayPlayVideoTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                delayPlayVideoTimer.Stop();

                if (!bFristScreenLayoutVisbile)
                {
                    return;
                }
                if (_iTagGameLiveShowItemIndex >= 0 && _iTagGameLiveShowItemIndex < _vALLTagGameLiveList.Count)
                {
                    GameInfoItem item = _vALLTagGameLiveList[_iTagGameLiveShowItemIndex];
                    PlayGameLiveItem(item);
                    TafLog evt = new TafLog(string.Format("start play live channel:{0}, sid:{1}, lpid:{2}", item.lChannelId, item.lSubchannel, item.lUid));
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the page state when the object is finalized: the custom tabs from index 3 on, the
        /// selected tab type and game, and both volume values, then writes the settings file.
        /// </summary>
        ~HomePageExViewModel()
        {
            try
            {
                List<HomePageSetting.CustomGameTagItemInfo> vCustomNewList = new List<HomePageSetting.CustomGameTagItemInfo>();
                if (_vALLGameTagList.Count > 3)
                {
                    for (int i = 3; i < _vALLGameTagList.Count; i++)
                    {
                        HomePageSetting.CustomGameTagItemInfo eachSelTag = new HomePageSetting.CustomGameTagItemInfo();
                        eachSelTag.sName = _vALLGameTagList[i].sName;
                        eachSelTag.iGameID = _vALLGameTagList[i].iGameID;
                        vCustomNewList.Add(eachSelTag);
                    }
                }

                HomePageSetting.Instance().vCustomTagList = vCustomNewList;
                HomePageSetting.Instance().iLastSelTagGameId = _iCurrentSelectTagItemGameId;
                HomePageSetting.Instance().iLastSelTagType = (Int32)_eCurrentSelectTagItemType;
                {
                    HomePageSetting.Instance().videoVolume = iVolumeValue;
                    HomePageSetting.Instance().oldvideoVolume = _iOldVolumeValue;
                }
                HomePageSetting.Instance().SaveSettingsToFile();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Subscribes to login changes through CenterInfo's ActLoginState.
        /// </summary>
        private void InitializeLoginProxy()
        {
            try
            {
                CenterInfo.Instance().ActLoginState += new Action<long, bool>(OnCallLoginStateChange);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reacts to login changes. On login, it reloads the subscription list if that tab is
        /// selected, or else refreshes the subscribe state of the playing room. On logout, it moves
        /// from the subscription tab to hot recommendations and redraws the tags, or else clears
        /// the subscribed flag of the playing room.
        /// </summary>
        private void OnCallLoginStateChange(long lUid, bool bLogin)
        {
            try
            {
                if (bLogin)
                {
                    if (_eCurrentSelectTagItemType == GameTagTpye.kMySubScribe)
                    {
                        RequestMySubscribeList();
                    }
                    else if (_vALLTagGameLiveList.Count > 0)
                    {
                        if (lPid > 0)
                        {
                            foreach (var item in _vALLTagGameLiveList)
                            {
                                if (item.lUid == lPid && item.lChannelId == lTid && item.lSubchannel == lSid)
                                {
                                    ReqSubscribeState(item);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (_eCurrentSelectTagItemType == GameTagTpye.kMySubScribe)
                    {
                        _eCurrentSelectTagItemType = GameTagTpye.kHotRecommend;
                        _iCurrentSelectTagItemGameId = 0;

                        RefreshSelTagItem();
                        // The tags are laid out again so the hot recommendation tab is scrolled
                        // into view and checked.
                        EnsureSelTagItemVisible();
                        AdjustGameTagShowCount();
                    }
                    else
                    {
                        foreach (var item in _vALLTagGameLiveList)
                        {
                            if (item.lUid == lPid && item.lChannelId == lTid && item.lSubchannel == lSid)
                            {
                                item.bSubscribe = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads saved settings and builds the tab list. A negative saved game id becomes 0. A tab
        /// type outside 1 to 4 falls back to hot recommendations. The three fixed tabs come first,
        /// followed by the saved custom games. If a saved custom game selection no longer exists,
        /// selection falls back to the hot recommendation tab at index 1.
        /// </summary>
        private void InitConfig()
        {
            try
            {
                HomePageSetting.Instance().Initialize();
                iVolumeValue = HomePageSetting.Instance().videoVolume;
                _iOldVolumeValue = HomePageSetting.Instance().oldvideoVolume;

                int iSelTagType = HomePageSetting.Instance().iLastSelTagType;
                _iCurrentSelectTagItemGameId = HomePageSetting.Instance().iLastSelTagGameId;

                if (_iCurrentSelectTagItemGameId < 0)
                {
                    _iCurrentSelectTagItemGameId = 0;
                }

                if (iSelTagType < 1 || iSelTagType > 4)
                {
                    _eCurrentSelectTagItemType = GameTagTpye.kHotRecommend;
                    _iCurrentSelectTagItemGameId = 0;
                }
                else
                {
                    _eCurrentSelectTagItemType = (GameTagTpye)iSelTagType;
                }

                GameTagItem tag1 = new GameTagItem();
                tag1.sName = "我的订阅";
                tag1.eTagType = GameTagTpye.kMySubScribe;
                tag1.bIsChecked = (_eCurrentSelectTagItemType == GameTagTpye.kMySubScribe);
                _vALLGameTagList.Add(tag1);

                GameTagItem tag2 = new GameTagItem();
                tag2.sName = "热门推荐";
                tag2.eTagType = GameTagTpye.kHotRecommend;
                tag2.bIsChecked = (_eCurrentSelectTagItemType == GameTagTpye.kHotRecommend);
                _vALLGameTagList.Add(tag2);

                GameTagItem tag3 = new GameTagItem();
                tag3.sName = "电竞赛事";
                tag3.eTagType = GameTagTpye.kCompetition;
                tag3.bIsChecked = (_eCurrentSelectTagItemType == GameTagTpye.kCompetition);
                _vALLGameTagList.Add(tag3);

                // Only a custom game selection can be missing; the fixed tabs always exist.
                bool bCurSelGameExist = (_eCurrentSelectTagItemType == GameTagTpye.kCommonGame) ? false : true;

                //加载配置的自定义游戏按钮
                List<HomePageSetting.CustomGameTagItemInfo> vCustomGameTagList = HomePageSetting.Instance().vCustomTagList;
                if (vCustomGameTagList != null)
                {
                    foreach (HomePageSetting.CustomGameTagItemInfo eachInfo in vCustomGameTagList)
                    {
                        GameTagItem tagCustom = new GameTagItem();
                        tagCustom.iGameID = eachInfo.iGameID;
                        tagCustom.sName = eachInfo.sName;
                        tagCustom.eTagType = GameTagTpye.kCommonGame;
                        if (_eCurrentSelectTagItemType == GameTagTpye.kCommonGame)
                        {
                            tagCustom.bIsChecked = (eachInfo.iGameID == _iCurrentSelectTagItemGameId);
                            if (!bCurSelGameExist)
                            {
                                bCurSelGameExist = tagCustom.bIsChecked;
                            }

                            // The name of one saved entry is replaced, and only when a custom game
                            // tab was the saved selection.
                            if (tagCustom.iGameID == 3203 && tagCustom.sName == "刺激战场")
                            {
                                tagCustom.sName = "和平精英";
                            }
                        }

                        _vALLGameTagList.Add(tagCustom);
                    }
                }

                //判断原先是否选中自定义游戏项，如果没选中，则指向热门推荐项
                if (!bCurSelGameExist)
                {
                    _eCurrentSelectTagItemType = GameTagTpye.kHotRecommend;
                    _iCurrentSelectTagItemGameId = 0;
                    _vALLGameTagList[1].bIsChecked = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Requests the dynamic config; OnFetchDynamicConfigAction receives the key/value result.
        /// </summary>
        private void FetchDynamicConfig()
        {
            try
            {
                ReqDynamicConfig req = new ReqDynamicConfig();
                req.condition = new Dictionary<string, string>();
                req.condition.Add("PCHomePagePlayer", "1");
                req.callBack += new Action<Dictionary<string, string>>(OnFetchDynamicConfigAction);//callback
                Zenterix.MessageBus.NetImpl.Impl.GetDynamicConfig(req);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets whether the P2P player is used from a percentage. When the percentage text changes,
        /// a new draw is made: 0 or less disables it, 100 or more enables it, and otherwise a
        /// random value from 0 to 99 that does not exceed the percentage enables it, so 30 enables
        /// for 31 of 100 values. Unchanged text keeps the earlier draw. Text that doesn't parse
        /// becomes 0, since TryParse overwrites the 100 default.
        /// </summary>
        private void OnFetchDynamicConfigAction(Dictionary<string, string> configs)
        {
            try
            {
                if (configs == null || configs.Count <= 0)
                {
                    return;
                }

                if (configs.ContainsKey("PCHomePageUseP2PValue"))
                {
                    HomePageSetting configInst = HomePageSetting.Instance();
                    Int32 iOldUseP2PValue = configInst.iUseP2PPlayer;
                    String sOldPercentage = configInst.sUseP2PPercentage;

                    String sNewPercentage = configs["PCHomePageUseP2PValue"];
                    bool bChange = sNewPercentage != sOldPercentage;

                    Int32 iPercentage = 100;
                    Int32 iNewUseP2PValue = 0;
                    int.TryParse(sNewPercentage, out iPercentage);

                    if (bChange)
                    {
                        if (iPercentage <= 0)
                        {
                            iNewUseP2PValue = 0;
                        }
                        else if (iPercentage >= 100)
                        {
                            iNewUseP2PValue = 1;
                        }
                        else
                        {
                            Random rd = new Random();
                            if ((rd.Next()) % 100 <= iPercentage)
                            {
                                iNewUseP2PValue = 1;
                            }
                        }
                    }
                    else
                    {
                        iNewUseP2PValue = iOldUseP2PValue;
                        sNewPercentage = sOldPercentage;
                    }

                    configInst.sUseP2PPercentage = sNewPercentage;
                    configInst.iUseP2PPlayer = iNewUseP2PValue;

                    {
                        String sTempLog = String.Format(@"rect cfg, bChange:{0}, sNew:{1}, iNew:{2}, sOld:{3}, iOld:{4}", bChange, sNewPercentage, iNewUseP2PValue, sOldPercentage, iOldUseP2PValue);
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(sTempLog));
                    }
                }
                else
                {
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(@"配置项为空!"));
                }
            }
            catch
            {
            }
        }
        #region 构造函数

        /// <summary>
        /// Shared instance created by Instance() under a double-checked lock; the constructor is
        /// public too, so it doesn't prevent other instances.
        /// </summary>
        public static HomePageExViewModel _instance = null;
        /// <summary>
        /// One image loader shared by all instances for avatar downloads.
        /// </summary>
        public static ImageLoadWorker ImageLoader = new ImageLoadWorker();
        public static HomePageExViewModel Instance()
        {
            if (_instance == null)
            {
                lock (lockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new HomePageExViewModel();
                    }
                }
            }

            return _instance;
        }

        /// <summary>
        /// Sets up the page. It picks the competition address for the environment, creates both
        /// timers, listens for login changes, loads settings and asks for dynamic config. It
        /// registers handlers for Refresh and start-check messages and asks whether the app was
        /// started automatically. No list is fetched here; fetching starts from the Refresh,
        /// start-check or tab handlers.
        /// </summary>
        public HomePageExViewModel()
        {
            try
            {
                if ((Zenterix.MessageBus.NetImpl.Impl).IsTestEnviroment())
                {
                    _sCompetitionNetReqDomain = "http://test.www.live-portal.example";
                }

                dtLastRefreshTime = DateTime.Now;

                delayPlayVideoTimer = new System.Timers.Timer();
                // 500 ms between the last selection and playback.
                delayPlayVideoTimer.Interval = 500;
                delayPlayVideoTimer.Elapsed += new System.Timers.ElapsedEventHandler(DelayPlayVideoTimer_Elapsed);

                livingAminTimer = new System.Timers.Timer();
                // 70 ms per frame, so the 7 frames cycle in about 490 ms.
                livingAminTimer.Interval = 70;
                livingAminTimer.Elapsed += new System.Timers.ElapsedEventHandler(LivingAminTimer_Elapsed);


                //注册监听登录事件
                InitializeLoginProxy();

                //初始化配置信息
                InitConfig();

                //更新配置
                FetchDynamicConfig();

                //监听刷新包页面函数
                Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdPage.Refresh), (obj) =>
                {
                    try
                    {
                        if (bLoaded == false)//页面未初始化不用刷新
                        {
                            return;
                        }

                        // The cast truncates, so a Refresh 4.9 seconds after the last one counts
                        // as 4 and is ignored.
                        if ((int)(DateTime.Now - dtLastRefreshTime).TotalSeconds < 5)
                        {
                            return;
                        }

                        // The timestamp is updated even when the layout is hidden and nothing is
                        // reloaded.
                        dtLastRefreshTime = DateTime.Now;
                        if (bFristScreenLayoutVisbile)
                        {
                            RefreshSelTagItem();
                        }
                    }
                    catch
                    {
                    }
                });

                Zenterix.MessageBus.CommImpl.Impl.Register(typeof(Zenterix.MessageBus.CmdAutoStart.IsInvokeByStartCheck), (obj) =>
                {
                   try
                    {
                        TafLog evt = new TafLog(string.Format("receive msg IsInvokeByStartCheck, bLoad:{0}, bFristScreenLayoutVisbile:{1}, bPlayVideoOnStartUp:{2}", bLoaded, bFristScreenLayoutVisbile, HomePageSetting.Instance().bPlayVideoOnStartUp));
                        Zenterix.MessageBus.CommImpl.Impl.PostMessage(evt);
                        if (bLoaded == false)
                        {
                            return;
                        }

                        // After a start check, the tab reloads only when the layout is visible and
                        // start-up playback is turned on.
                        if (bFristScreenLayoutVisbile && HomePageSetting.Instance().bPlayVideoOnStartUp)
                        {
                            RefreshSelTagItem();
                        }
                    }
                    catch(Exception ex)
                    {
                    }
                });
                Zenterix.MessageBus.CmdAutoStart.IsAutoStartReq req = new Zenterix.MessageBus.CmdAutoStart.IsAutoStartReq();
                // The reply arrives asynchronously, and the first list layout reads bIsAutoStart
                // to decide whether to play on start-up.
                req.act = (Zenterix.MessageBus.CmdAutoStart.IsAutoStartRsp args) =>
                {
                    Zenterix.MessageBus.CmdAutoStart.IsAutoStartRsp rsp = args;
                    this.bIsAutoStart = rsp.bIsAutoStart;
                };

                Zenterix.MessageBus.CommImpl.Impl.Request(req);
            }
            catch
            {
            }
        }
        #endregion
    }
}
