/*
 * Keeps the week-star ranking panel for the current live room. A lazily created singleton queries
 * the ranking service, caches each section's champions, gifts, per-gift star rankings, presenter
 * standings and special-reward notices by rank type, and copies the shown section into fixed
 * observable slot lists for the window. DoStart, reached from SetBusData, sets the room id and
 * sends the first query; its response names the anchor's own section, and the first open of the
 * window fetches the other section too. Network handlers only rebuild caches and post UI refreshes
 * through Helper.InvokeOnUIAsync. Commands switch section, gift or notice and redraw from the
 * caches without new requests, while CleanState clears everything on every DoStart and before a
 * jump to another room.
 */
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using Zenterix.PropModule.Module.WeekStar.UI;
using Zenterix.PropModule.ViewModel;
using Zenterix.PropertyView.Module.WeekStar.ViewModel;
using VelreNex.WelriVo;
using VelreNex.SolvoVo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Timers;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Wup;
using Wup.Jce;
using System.Runtime.InteropServices;


namespace Zenterix.PropModule.Module.WeekStar.ViewModel
{
    class WeekStarViewModel : ViewModelBase
    {
        /// <summary>
        /// The only instance, built on first read of Instance. Lazy's default thread-safe mode lets
        /// one thread run the private constructor, so InitializeAction and InitializeLoginProxy run
        /// once.
        /// </summary>
        private static readonly Lazy<WeekStarViewModel> lazeVM = new Lazy<WeekStarViewModel>(() => new WeekStarViewModel());
        private static object LockInstance = new object();

        /// <summary>
        /// The panel window, or null while closed. ShowWeekStarsWin creates it and sends the full
        /// query only while it is null. CloseCmd and CleanState close it and reset it to null, so
        /// the next open builds a new window and queries both sections again.
        /// </summary>
        public WeekStarsWindow _mainWin = null;
        /// <summary>
        /// Ticker for the special-reward notices. RefreshRewardText resets it, and starts it only
        /// when the shown section has more than one notice. Every use goes through ?., so it may
        /// stay null.
        /// </summary>
        public SpecialRewardText _specialRewardText = null;
        System.Timers.Timer eventTimer = new System.Timers.Timer();
        System.Timers.Timer _updateTick = new System.Timers.Timer(1000);
        System.Timers.Timer _delayTick = new System.Timers.Timer(5000);
        public bool bAnchorStartLive { get; set; }
        /// <summary>
        /// Id of the anchor whose room is entered, with 0 for no room. DoStart sets it,
        /// AutoGetWeekStar sends nothing while it is 0, and JmpNorCmd compares it with the
        /// signed-in user's id.
        /// </summary>
        private long _lPid = 0;
        public long lPid
        {
            get
            {
                return this._lPid;
            }
            set
            {
                this.Set(() => this.lPid, ref this._lPid, value);
            }
        }

        string _sPresentNick = "";
        public string sPresentNick
        {
            get
            {
                return this._sPresentNick;
            }
            set
            {
                this.Set(() => this.sPresentNick, ref this._sPresentNick, value);
            }
        }

        string _sPresentAvatarUrl = "";
        public string sPresentAvatarUrl
        {
            get
            {
                return this._sPresentAvatarUrl;
            }
            set
            {
                this.Set(() => this.sPresentAvatarUrl, ref this._sPresentAvatarUrl, value);
            }
        }

        private int _iPresentRankScoreMode = 0;
        public int iPresentRankScoreMode
        {
            get
            {
                return this._iPresentRankScoreMode;
            }
            set
            {
                this.Set(() => this.iPresentRankScoreMode, ref this._iPresentRankScoreMode, value);
            }
        }

        /// <summary>
        /// Section shown in the window: 1 for the game section and 2 for the entertainment section,
        /// matching the iRankType keys of the cache dictionaries. It starts at 1, and CleanData
        /// resets it to 1.
        /// </summary>
        int _iWeekStarsRankCurIndex = 1;
        public int iWeekStarsRankCurIndex
        {
            get
            {
                return this._iWeekStarsRankCurIndex;
            }
            set
            {
                // Set returns false when the value is unchanged, so the text and the own-section
                // flag are recomputed only on a real change; ShowWeekStarsWin sets the flag
                // directly for that reason. Any value other than 1 or 2 leaves the text as it was.
                if (Set(() => this.iWeekStarsRankCurIndex, ref this._iWeekStarsRankCurIndex, value))
                {
                    if (iWeekStarsRankCurIndex == 2)//娱乐
                    {
                        sWeekStarsRankCurText = "娱乐分区";
                    }
                    else if (iWeekStarsRankCurIndex == 1)//游戏
                    {
                        sWeekStarsRankCurText = "游戏分区";
                    }
                    // Compares with iCurPresentWeekStarType as it is at this moment, and a later
                    // change to the anchor's section does not recompute the flag. Example: shown
                    // section 2 with anchor section 2 gives true; switching to 1 gives false.
                    bWeekStarsRankCurTextType = (iWeekStarsRankCurIndex == this.iCurPresentWeekStarType);
                }
            }
        }
		
	/// <summary>
	/// Section of the anchor's own ranking, taken from the iRankType of the AutoGetWeekStar
	/// response. As a plain auto-property it raises no change notice. It decides which response
	/// fills _dictCurWeekStar and which section the window opens on.
	/// </summary>
	public int iCurPresentWeekStarType { get; set; } = 1;//当前主播周星榜类型

        string _sWeekStarsRankCurText = "游戏分区";
        public string sWeekStarsRankCurText
        {
            get
            {
                return this._sWeekStarsRankCurText;
            }
            set
            {
                this.Set(() => this.sWeekStarsRankCurText, ref this._sWeekStarsRankCurText, value);
            }
        }

        bool _bWeekStarsRankCurTextType = true;
        public bool bWeekStarsRankCurTextType
        {
            get
            {
                return this._bWeekStarsRankCurTextType;
            }
            set
            {
                this.Set(() => this.bWeekStarsRankCurTextType, ref this._bWeekStarsRankCurTextType, value);
            }
        }
        
        /// <summary>
        /// Index of the gift whose star ranking is shown, into the shown section's gift list.
        /// SetPanelData reloads it from iCurGiftIndexOne or iCurGiftIndexTwo, so each section
        /// remembers its own choice.
        /// </summary>
        int _iCurGiftIndex;
        public int iCurGiftIndex
        {
            get
            {
                return this._iCurGiftIndex;
            }
            set
            {
                this.Set(() => this.iCurGiftIndex, ref this._iCurGiftIndex, value);
            }
        }
        
        /// <summary>
        /// Remembered gift choice for section 1. SwitchGiftCmd writes it while section 1 is shown.
        /// </summary>
        int _iCurGiftIndexOne;
        public int iCurGiftIndexOne
        {
            get
            {
                return this._iCurGiftIndexOne;
            }
            set
            {
                this.Set(() => this.iCurGiftIndexOne, ref this._iCurGiftIndexOne, value);
            }
        }

        /// <summary>
        /// Remembered gift choice for the second section. SwitchGiftCmd writes it whenever the
        /// shown section is not 1.
        /// </summary>
        int _iCurGiftIndexTwo;
        public int iCurGiftIndexTwo
        {
            get
            {
                return this._iCurGiftIndexTwo;
            }
            set
            {
                this.Set(() => this.iCurGiftIndexTwo, ref this._iCurGiftIndexTwo, value);
            }
        }

        /// <summary>
        /// The current anchor's place for the selected gift. _setRankInfo writes 0 when nothing is
        /// cached, and 9999 when the cached place is 0 or less.
        /// </summary>
        int _iPresentRank;
        public int iPresentRank
        {
            get
            {
                return this._iPresentRank;
            }
            set
            {
                this.Set(() => this.iPresentRank, ref this._iPresentRank, value);
            }
        }

        /// <summary>
        /// The current anchor's number for the selected gift, from the presenter's per-gift
        /// standings. It is 0 when that gift has none.
        /// </summary>
        long _lPresentScore;
        public long lPresentScore
        {
            get
            {
                return this._lPresentScore;
            }
            set
            {
                this.Set(() => this.lPresentScore, ref this._lPresentScore, value);
            }
        }

        BitmapImage _imgPresentPropImage;
        public BitmapImage imgPresentPropImage
        {
            get
            {
                return this._imgPresentPropImage;
            }
            set
            {
                this.Set(() => this.imgPresentPropImage, ref this._imgPresentPropImage, value);
            }
        }

        public Dictionary<int, BitmapImage> _dictPropImage = new Dictionary<int, BitmapImage>();

        /// <summary>
        /// Width of one champion card. It stays 135 until SetPanelData finds a cached champion
        /// list, then becomes 130 for up to four champions and 170 for more.
        /// </summary>
        int _iChampionWidth = 135;
        public int iChampionWidth
        {
            get
            {
                return this._iChampionWidth;
            }
            set
            {
                this.Set(() => this.iChampionWidth, ref this._iChampionWidth, value);
            }
        }

        /// <summary>
        /// Rounded clip for a champion card: 10 narrower than iChampionWidth, 89 high, with corner
        /// radius 5.
        /// </summary>
        RectangleGeometry _rectChampClip;
        public RectangleGeometry rectChampClip
        {
            get
            {
                return this._rectChampClip;
            }
            set
            {
                this.Set(() => this.rectChampClip, ref this._rectChampClip, value);
            }
        }

        /// <summary>
        /// Width of one gift tab. It stays 130 until SetPanelData finds a cached gift list, then
        /// becomes 128 for up to four gifts and 86 for more.
        /// </summary>
        int _iGiftWidth = 130;
        public int iGiftWidth
        {
            get
            {
                return this._iGiftWidth;
            }
            set
            {
                this.Set(() => this.iGiftWidth, ref this._iGiftWidth, value);
            }
        }

        /// <summary>
        /// Rounded clip for a gift tab: 8 narrower than iGiftWidth, 42 high, with corner radius 5.
        /// </summary>
        RectangleGeometry _rectGifClip;
        public RectangleGeometry rectGifClip
        {
            get
            {
                return this._rectGifClip;
            }
            set
            {
                this.Set(() => this.rectGifClip, ref this._rectGifClip, value);
            }
        }

        /// <summary>
        /// True when section 1 has a usable rule-description URL. UpdateWeekStarRankInfo sets it
        /// together with sRuleDescUrl1.
        /// </summary>
        bool _bHaveRuleDescUrl1 = false;
        public bool bHaveRuleDescUrl1
        {
            get
            {
                return this._bHaveRuleDescUrl1;
            }
            set
            {
                this.Set(() => this.bHaveRuleDescUrl1, ref this._bHaveRuleDescUrl1, value);
            }
        }

        /// <summary>
        /// Same as bHaveRuleDescUrl1, for every response whose type is not 1.
        /// </summary>
        bool _bHaveRuleDescUrl2 = false;
        public bool bHaveRuleDescUrl2
        {
            get
            {
                return this._bHaveRuleDescUrl2;
            }
            set
            {
                this.Set(() => this.bHaveRuleDescUrl2, ref this._bHaveRuleDescUrl2, value);
            }
        }

        /// <summary>
        /// Rule-description URL for section 1 after _GetDecoUrl rewrote it, or empty when the
        /// rewrite failed.
        /// </summary>
        string _sRuleDescUrl1 = "";
        public string sRuleDescUrl1
        {
            get
            {
                return this._sRuleDescUrl1;
            }
            set
            {
                this.Set(() => this.sRuleDescUrl1, ref this._sRuleDescUrl1, value);
            }
        }

        string _sRuleDescUrl2 = "";
        public string sRuleDescUrl2
        {
            get
            {
                return this._sRuleDescUrl2;
            }
            set
            {
                this.Set(() => this.sRuleDescUrl2, ref this._sRuleDescUrl2, value);
            }
        }


        /// <summary>
        /// Text of the notice now shown: the gift's image URL from the response, with "&gt;"
        /// appended.
        /// </summary>
        string _sRewardInfo = "";
        public string sRewardInfo
        {
            get
            {
                return this._sRewardInfo;
            }
            set
            {
                this.Set(() => this.sRewardInfo, ref this._sRewardInfo, value);
            }
        }

        /// <summary>
        /// Link of the notice now shown. OpenUrlCmd opens it only when it is an absolute http or
        /// https URL.
        /// </summary>
        string _sJumpUrl = "";
        public string sJumpUrl
        {
            get
            {
                return this._sJumpUrl;
            }
            set
            {
                this.Set(() => this.sJumpUrl, ref this._sJumpUrl, value);
            }
        }

        /// <summary>
        /// Text of the notice that follows the current one. It stays empty while the section has
        /// fewer than two notices.
        /// </summary>
        string _sRewardInfoNext = "";
        public string sRewardInfoNext
        {
            get
            {
                return this._sRewardInfoNext;
            }
            set
            {
                this.Set(() => this.sRewardInfoNext, ref this._sRewardInfoNext, value);
            }
        }

        string _sJumpUrlNext = "";
        public string sJumpUrlNext
        {
            get
            {
                return this._sJumpUrlNext;
            }
            set
            {
                this.Set(() => this.sJumpUrlNext, ref this._sJumpUrlNext, value);
            }
        }

        /// <summary>
        /// Position in the shown section's notice list. NextRewardText advances it modulo the
        /// count, and RefreshRewardText sets it back to 0 when it is past the end.
        /// </summary>
        int _iRewardIndex;
        public int iRewardIndex
        {
            get
            {
                return this._iRewardIndex;
            }
            set
            {
                this.Set(() => this.iRewardIndex, ref this._iRewardIndex, value);
            }
        }

        int _iRewardCount;
        public int iRewardCount
        {
            get
            {
                return this._iRewardCount;
            }
            set
            {
                this.Set(() => this.iRewardCount, ref this._iRewardCount, value);
            }
        }

        /// <summary>
        /// Number of cached champions for the shown section, or 0 when that section has no cache.
        /// SetPanelData sets it before choosing the card width.
        /// </summary>
        int _iChampionCount;
        public int iChampionCount
        {
            get
            {
                return this._iChampionCount;
            }
            set
            {
                this.Set(() => this.iChampionCount, ref this._iChampionCount, value);
            }
        }

        /// <summary>
        /// Number of cached week-star gifts for the shown section, or 0 when none. It decides the
        /// gift-tab width.
        /// </summary>
        int _iWeekStarGiftCount;
        public int iWeekStarGiftCount
        {
            get
            {
                return this._iWeekStarGiftCount;
            }
            set
            {
                this.Set(() => this.iWeekStarGiftCount, ref this._iWeekStarGiftCount, value);
            }
        }

        int _iWeekStarPresentRankCount;
        public int iWeekStarPresentRankCount
        {
            get
            {
                return this._iWeekStarPresentRankCount;
            }
            set
            {
                this.Set(() => this.iWeekStarPresentRankCount, ref this._iWeekStarPresentRankCount, value);
            }
        }

        /// <summary>
        /// Champions per section from the last response for that section, keyed by iRankType.
        /// SetPanelData copies from here into the bound slots.
        /// </summary>
        public Dictionary<int, List<ChampionInfo>> _dictlastChamp = new Dictionary<int, List<ChampionInfo>>();
        /// <summary>
        /// Twelve reusable champion slots. SetPanelData creates them once and afterwards only
        /// changes their fields, so the collection stays the same object across section switches.
        /// </summary>
        ObservableCollection<ChampionInfo> _vChampionList = new ObservableCollection<ChampionInfo>();
        public ObservableCollection<ChampionInfo> vChampionList
        {
            get
            {
                return this._vChampionList;
            }
            set
            {
                this.Set(() => this.vChampionList, ref this._vChampionList, value);
            }
        }


        /// <summary>
        /// Week-star gifts per section, in response order. Position i here lines up with position i
        /// of the same section in _dictStarList.
        /// </summary>
        public Dictionary<int, List<GiftInfo>> _dictCurGiftList = new Dictionary<int, List<GiftInfo>>();
        /// <summary>
        /// Twelve reusable gift-tab slots filled in place by SetPanelData. A slot's iRank is its
        /// own position when filled and -1 when unused.
        /// </summary>
        ObservableCollection<GiftInfo> _vWeekStarGiftList = new ObservableCollection<GiftInfo>();
        public ObservableCollection<GiftInfo> vWeekStarGiftList
        {
            get
            {
                return this._vWeekStarGiftList;
            }
            set
            {
                this.Set(() => this.vWeekStarGiftList, ref this._vWeekStarGiftList, value);
            }
        }


        /// <summary>
        /// For each section, one ranking list per gift in the same order as _dictCurGiftList, so
        /// iCurGiftIndex selects the ranking of the selected gift.
        /// </summary>
        public Dictionary<int, List<List<StarPresentInfo>>> _dictStarList = new Dictionary<int, List<List<StarPresentInfo>>>();
        /// <summary>
        /// Ten reusable ranking rows that _setRankInfo fills through a fixed slot order. An iRank
        /// of -1 marks a row as unused.
        /// </summary>
        ObservableCollection<StarPresentInfo> _vWeekStarPresentRankList = new ObservableCollection<StarPresentInfo>();
        public ObservableCollection<StarPresentInfo> vWeekStarPresentRankList
        {
            get
            {
                return this._vWeekStarPresentRankList;
            }
            set
            {
                this.Set(() => this.vWeekStarPresentRankList, ref this._vWeekStarPresentRankList, value);
            }
        }

        /// <summary>
        /// For each section, the current anchor's place and number keyed by gift id. Every gift of
        /// the section has an entry, with zeros when the presenter data lacks that gift.
        /// </summary>
        public Dictionary<int, Dictionary<int, CurrentPresentInfo>> _dictCurrentPresentInfo = new Dictionary<int, Dictionary<int, CurrentPresentInfo>>();
        /// <summary>
        /// For each section, the special-reward notices: one for each gift whose response entry has
        /// a non-empty image URL.
        /// </summary>
        public Dictionary<int, List<SpecialReward>> _dictSpecialReward = new Dictionary<int, List<SpecialReward>>();

        /// <summary>
        /// Gift ids of the anchor's own section, used as a set by IsWeekStar.
        /// UpdateWeekStarRankInfo replaces the whole dictionary on the UI thread, and CleanData
        /// empties it.
        /// </summary>
        public Dictionary<int, bool> _dictCurWeekStar = new Dictionary<int, bool>();

        static internal WeekStarViewModel Instance
        {
            get
            {
                return lazeVM.Value;
            }
        }

        /// <summary>
        /// True when propId is one of the anchor's own week-star gifts. It is false before the
        /// first own-section response and after CleanData.
        /// </summary>
        public bool IsWeekStar(int propId)
        {
            return _dictCurWeekStar.ContainsKey(propId);
        }

        /// <summary>
        /// Name for a gift id: the name PropBarVM knows, else the name from the fixed table below,
        /// else the id itself as text (for example, 12345 gives "12345"). An exception is logged
        /// and gives "".
        /// </summary>
        private string GetPropName(int propId)
        {
            try
            {
                string sPropName = PropBarVM.Instance.GetPropName(propId);
                if (!string.IsNullOrEmpty(sPropName))
                {
                    return sPropName;
                }
                else
                {
                    switch (propId)
                    {
                        case 20271:
                            return "魔法书";
                        case 20084:
                            return "么么哒";
                        case 20188:
                            return "啪啪啪";
                        case 20261:
                            return "上上签";
                        case 20331:
                            return "小紫本";
                        case 20389:
                            return "情书";
                        case 20377:
                            return "奶茶";
                        case 20293:
                            return "能量石";
                        default:
                            return propId.ToString();
                    }
                }
            } catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Icon for a gift id. With a URL from PropBarVM it returns the cached file image; on a
        /// cache miss it starts a download that saves the file and returns null, so a later call
        /// can find it. Without a URL it loads a packed resource, using the default gift image for
        /// ids outside the table. An exception is logged and returns whatever was set so far.
        /// </summary>
        private BitmapImage GetPropImage(int propId)
        {
            BitmapImage imgIcon = null;
            try
            {
                string imgUrl = PropBarVM.Instance.GetPropImageUrl(propId);
                if (!string.IsNullOrEmpty(imgUrl))
                {
                    imgIcon = ImageFunc.GetCacheImageFromFile(imgUrl);
                    // The download is started with no callback, so this call still returns null.
                    // SetPanelData asks again for any slot whose image is null.
                    if (imgIcon == null)
                    {
                        ImageFunc.GetIconImageOnCallBack(new ImageFunc.DownLoadImageInfo()
                        {
                            Url = imgUrl,
                            BusinessName = "propAndEffect",
                            SaveFile = true
                        }, null, null);
                    }
                }
                else
                {
                    switch (propId)
                    {
                        case 20271:
                            imgIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/NewWeekStar/Gift/20271.png"));
                            // A frozen image cannot change and can be read from any thread, so
                            // icons built here can be shown on the UI thread whichever thread
                            // built them.
                            imgIcon.Freeze();
                            break;
                        case 20084:
                            imgIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/NewWeekStar/Gift/20084.png"));
                            imgIcon.Freeze();
                            break;
                        case 20188:
                            imgIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/NewWeekStar/Gift/20188.png"));
                            imgIcon.Freeze();
                            break;
                        case 20261:
                            imgIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/NewWeekStar/Gift/20261.png"));
                            imgIcon.Freeze();
                            break;
                        case 20331:
                            imgIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/NewWeekStar/Gift/20331.png"));
                            imgIcon.Freeze();
                            break;
                        case 20389:
                            imgIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/NewWeekStar/Gift/20389.png"));
                            imgIcon.Freeze();
                            break;
                        case 20377:
                            imgIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/NewWeekStar/Gift/20377.png"));
                            imgIcon.Freeze();
                            break;
                        case 20293:
                            imgIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/NewWeekStar/Gift/20293.png"));
                            imgIcon.Freeze();
                            break;
                        default:
                            imgIcon = new BitmapImage(new Uri("pack://application:,,,/Zenterix.PropModule;Component/Resources/NewWeekStar/command/defaultGift.png"));
                            imgIcon.Freeze();
                            break;
                    }
                }
            } catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return imgIcon;
        }

        /// <summary>
        /// Opens or raises the panel. The first open also queries the anchor's section with
        /// getNext, which then fetches the other section; later opens of the same window reuse the
        /// cache. On an exception the window reference is dropped, so the next call starts over.
        /// </summary>
        public void ShowWeekStarsWin()
        {
            try
            {
                // The click report has its own try block, so a reporting failure never stops the
                // window from opening.
                try
                {
                    // 上报：暂时只上报周星榜入口点击量
                    var paramsList = new List<Tuple<string, string>>();
                    paramsList?.Add(new Tuple<string, string>("anchor_uid", $"{PropBarVM.Instance.Pid}"));
                    paramsList?.Add(new Tuple<string, string>("game_id", $"{PropBarVM.Instance.CurGameId}"));
                    paramsList?.Add(new Tuple<string, string>("room_id", $"{PropBarVM.Instance.IRoomId}"));
                    // The report carries the anchor uid, game id and room id read from PropBarVM.
                    WelriTo.ReportEventWithPropParam("click/live_weekstar", "点击周星按钮", paramsList, "直播间", "周星");
                } catch
                {
                }

                if (_mainWin == null)
                {
                    _mainWin = new WeekStarsWindow();
                    _mainWin.Owner = FXService.Instance.GetTopWnd();
                    // Runs only when the window is new. Reopening after CloseCmd queries again,
                    // while a call on an already open window does not.
                    AutoGetWeekStar(true);
                }
                // The window always opens on the anchor's own section. The flag is set directly
                // because the setter skips it when the index was already equal.
                iWeekStarsRankCurIndex = this.iCurPresentWeekStarType;
                bWeekStarsRankCurTextType = true;
                // Fills the slots from the cache before Show. Data that arrives later comes in
                // through the UI refresh in UpdateWeekStarRankInfo.
                SetPanelData();
                _mainWin.Show();
                _mainWin.Activate();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
                _mainWin = null;
            }
        }

        /// <summary>
        /// Private, so the class is built only through Instance.
        /// </summary>
        WeekStarViewModel()
        {
            try
            {
                InitializeAction();
                InitializeLoginProxy();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }


        void InitializeAction()
        {
        }

        #region 交互数据
        //重连重启
        public void SetBusData(Dictionary<string, Object> cfg)
		{
			try
			{
				// 常规live入口
				if (cfg.ContainsKey(typeof(BeginLiving).ToString()))
				{
					BeginLiving resp = WupHelper.JceToResp<BeginLiving>(cfg[typeof(BeginLiving).ToString()] as JceStruct);
					DoStart(resp.lPid, resp.sPNick, resp.sAvatarUri, resp.bEnter);
				}
			}
			catch (Exception)
			{

			}
		}

        /// <summary>
        /// Rate check over a millisecond tick count. It returns the current tick when more than
        /// 1000 ms passed since lastTickCount, else 0, so the caller stores a non-zero result as
        /// the new last time. Example: last 5000 and now 5800 gives 0; now 6200 gives 6200. The
        /// subtraction is unsigned, so a lastTickCount later than now wraps around and also passes.
        /// </summary>
        public ulong CheckReqTime(ulong lastTickCount)
        {
            ulong thisReqTime = Win32.GetTickCount64();
            if (thisReqTime - lastTickCount > 1000)
            {
                return thisReqTime;
            }
            return 0;
        }

        /// <summary>
        /// Room entry or exit. Both paths first clear the caches and close the window. Exit leaves
        /// lPid at 0 so queries stop; entry sets lPid before AutoGetWeekStar, which returns early
        /// while it is 0. Entry queries without getNext, so only the anchor's own section is
        /// fetched until the window is opened.
        /// </summary>
        internal void DoStart(long pid, string sNick, string sAvatarUri, bool bEnter)
        {
            try
            {
                if (bEnter == false)
                {
                    //退出直播间 重置数据
                    CleanState();
                    lPid = 0;
                }
                else
                {
                    CleanState();
                    lPid = pid;
                    AutoGetWeekStar();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Resets the shown section and all caches, then closes the window. The close is posted
        /// with Helper.InvokeOnUIAsync because a WPF window may only be touched on its own thread,
        /// so this method can return before the window is gone.
        /// </summary>
        void CleanState()
        {
            try
            {
                iWeekStarsRankCurIndex = 1;
                CleanData();

				Helper.InvokeOnUIAsync(() =>
				{
                    try
                    {
                        // The null check runs on the UI thread when the posted action executes, so
                        // a window already closed there is skipped.
                        if (_mainWin != null)
                        {
                            _mainWin.Close();
                            _mainWin = null;
                        }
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
        #endregion

        void InitializeLoginProxy()
        {
        }

        private void DelayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        private void CheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        /// <summary>
        /// Resets both the shown section and the anchor's section to 1 and every gift and notice
        /// position to 0, then empties every per-section cache. The twelve, twelve and ten bound
        /// slots keep their last contents until SetPanelData runs again.
        /// </summary>
        internal void CleanData()
        {
            try
            {
                // A chained assignment, so both become 1. Through the setter, the text goes back
                // to the game section only if the index changed.
                iCurPresentWeekStarType = iWeekStarsRankCurIndex = 1;
                iCurGiftIndex = 0;
                iRewardIndex = 0;
                iCurGiftIndexOne = 0;
                iCurGiftIndexTwo = 0;

                _dictlastChamp.Clear();
                _dictCurGiftList.Clear();
                _dictStarList.Clear();
                _dictCurrentPresentInfo.Clear();
                _dictSpecialReward.Clear();
                _dictCurWeekStar.Clear();
            } catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Converts a response gift to a display gift, resolving name and icon locally by gift id.
        /// If any step throws, the partly filled object is still returned.
        /// </summary>
        private GiftInfo ChangeGiftInfo(ZENTERIX.WSGiftInfo wsGiftInfo)
        {
            GiftInfo gift = new GiftInfo();
            try
            {
                gift.iGiftId = wsGiftInfo.iGiftType;
                gift.iStarType = wsGiftInfo.iStarType;
                gift.iSpecialReward = wsGiftInfo.iSpecialReward;
                gift.sGiftName = GetPropName(gift.iGiftId);
                gift.imgPropImage = GetPropImage(gift.iGiftId);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return gift;
        }

        /// <summary>
        /// Converts a response star entry, where the extra-info map decides two flags. Living is
        /// true only for the value "1" under "living"; a "buff" key with any value turns the buff
        /// on and keeps its text. Example: {"living":"0","buff":"b"} gives bLiving false, bBuff
        /// true and sBuffInfo "b". A throw, such as on a null map, returns the partly filled
        /// object.
        /// </summary>
        private StarPresentInfo ChangeStarPresentInfo(ZENTERIX.WSStarInfo wsStarInfo, int iRankScoreMode)
        {
            StarPresentInfo star = new StarPresentInfo();
            try
            {
                star.lPid = wsStarInfo.lPid;
                star.lNumber = wsStarInfo.lNumber;
                star.iRankScoreMode = iRankScoreMode;
                star.sNick = wsStarInfo.sNick;
                star.sLogo = wsStarInfo.sAvatarUrl;
                if (wsStarInfo.sExtraInfo.ContainsKey("living"))
                {
                    star.bLiving = (wsStarInfo.sExtraInfo["living"] == "1");
                }
                else
                {
                    star.bLiving = false;
                }
                if (wsStarInfo.sExtraInfo.ContainsKey("buff"))
                {
                    star.bBuff = true;
                    star.sBuffInfo = wsStarInfo.sExtraInfo["buff"];
                }
                else
                {
                    star.bBuff = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return star;
        }

        private string _GetDecoUrl(string url, int no = 2)
        {
            string szFileName = "";
            try
            {
                if (url.Length > 0)
                {
                    szFileName = url;
                    if (url.Length >= 4)
                    {
                        szFileName = szFileName.Remove(url.Length - 4);
                    }
                    szFileName += string.Format("_{0}.png", no);
                }

                if (string.IsNullOrWhiteSpace(szFileName))
                {
                    return "";
                }

                Uri uri = new Uri(szFileName);
                return uri.AbsoluteUri;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
                return "";
            }
        }


        /// <summary>
        /// Rebuilds every cache for the section named by rsp.iRankType from one ranking response,
        /// then posts a UI refresh when that section matters. Each cache entry is replaced by a
        /// freshly built list rather than edited. Responses for either section overwrite the
        /// presenter's nick, avatar and score mode.
        /// </summary>
        private void UpdateWeekStarRankInfo(ZENTERIX.QueryWeekStarRankPanelRsp rsp)
        {
            try
            {
                sPresentNick = rsp.tPresenterInfo.sNick;
                sPresentAvatarUrl = rsp.tPresenterInfo.sAvatarUrl;
                int iRankType = rsp.iRankType;

                iPresentRankScoreMode = rsp.iRankScoreMode;


                // Type 1 is stored in the first rule slot; any other type, including 0, uses the
                // second.
                if (iRankType == 1)
                {
                    sRuleDescUrl1 = _GetDecoUrl(rsp.sRuleDescUrl);
                    bHaveRuleDescUrl1 = !string.IsNullOrEmpty(this.sRuleDescUrl1);
                }
                else
                {
                    sRuleDescUrl2 = _GetDecoUrl(rsp.sRuleDescUrl);
                    bHaveRuleDescUrl2 = !string.IsNullOrEmpty(this.sRuleDescUrl2);
                }

                // Champion order follows the response. Each champion pairs a gift with the star
                // holding it, both using the response's score mode.
                List<ChampionInfo> vChampionList = new List<ChampionInfo>();
                int sizeChampionList = rsp.vChampionList.Count;
                for (int i = 0; i < sizeChampionList; i++)
                {
                    ChampionInfo champion = new ChampionInfo();
                    champion.giftInfo = ChangeGiftInfo(rsp.vChampionList.ElementAt(i).tGiftInfo);
                    champion.presentInfo = ChangeStarPresentInfo(rsp.vChampionList.ElementAt(i).tStarInfo, iPresentRankScoreMode);
                    vChampionList.Add(champion);
                }
                _dictlastChamp[iRankType] = vChampionList;

                Dictionary<int, bool> vWeekStarGift = new Dictionary<int, bool>();
                List<GiftInfo> vGiftList = new List<GiftInfo>();
                List<List<StarPresentInfo>> vStarList = new List<List<StarPresentInfo>>();
                Dictionary<int, CurrentPresentInfo> dictCurrentPresentInfo = new Dictionary<int, CurrentPresentInfo>();
                List<SpecialReward> vSpecialReward = new List<SpecialReward>();
                int sizeRankList = rsp.vRankList.Count;
                for (int i = 0; i < sizeRankList; i++)
                {
                    GiftInfo gift = ChangeGiftInfo(rsp.vRankList.ElementAt(i).tGiftInfo);
                    vGiftList.Add(gift);

                    // Every ranked gift joins the week-star set, which becomes _dictCurWeekStar
                    // only if this response is for the anchor's own section.
                    vWeekStarGift[gift.iGiftId] = true;

                    // A notice exists only for gifts with an image URL. The notice count can
                    // therefore be smaller than the gift count, and notice positions need not line
                    // up with gift positions.
                    if (!string.IsNullOrEmpty(rsp.vRankList.ElementAt(i).tGiftInfo.sImageUrl))
                    {
                        SpecialReward specialReward = new SpecialReward();
                        specialReward.sRewardInfo = rsp.vRankList.ElementAt(i).tGiftInfo.sImageUrl + ">";
                        specialReward.sJumpUrl = rsp.vRankList.ElementAt(i).tGiftInfo.sJumpUrl;
                        vSpecialReward.Add(specialReward);
                    }

                    // Stored at the same position as its gift in vGiftList, which _setRankInfo
                    // relies on when it indexes by iCurGiftIndex.
                    List<StarPresentInfo> vStar = new List<StarPresentInfo>();
                    for (int j = 0; j < rsp.vRankList.ElementAt(i).vRankInfo.Count; j++)
                    {
                        StarPresentInfo star = ChangeStarPresentInfo(rsp.vRankList.ElementAt(i).vRankInfo.ElementAt(j), iPresentRankScoreMode);
                        vStar.Add(star);
                    }
                    vStarList.Add(vStar);

                    CurrentPresentInfo currentPresentInfo = new CurrentPresentInfo();
                    currentPresentInfo.iGiftId = gift.iGiftId;
                    currentPresentInfo.sGiftName = GetPropName(currentPresentInfo.iGiftId);
                    currentPresentInfo.imgPropImage = GetPropImage(currentPresentInfo.iGiftId);
                    // Standing of the current anchor for this gift. A gift missing from
                    // mGiftType2RankInfo gets place 0 and number 0, which _setRankInfo shows as
                    // 9999.
                    if (rsp.tPresenterInfo.mGiftType2RankInfo.ContainsKey(currentPresentInfo.iGiftId))
                    {
                        currentPresentInfo.iRank = rsp.tPresenterInfo.mGiftType2RankInfo[currentPresentInfo.iGiftId].iRank;
                        currentPresentInfo.lNumber = rsp.tPresenterInfo.mGiftType2RankInfo[currentPresentInfo.iGiftId].lNumber;
                    }
                    else
                    {
                        currentPresentInfo.iRank = 0;
                        currentPresentInfo.lNumber = 0;
                    }
                    // Keyed by gift id, so a gift id repeated in the response keeps only its last
                    // entry here, while vGiftList keeps both.
                    dictCurrentPresentInfo[currentPresentInfo.iGiftId] = currentPresentInfo;
                }

                // The four caches of one section are stored together, so a section key in
                // _dictCurrentPresentInfo implies the same key in _dictStarList.
                _dictCurGiftList[iRankType] = vGiftList;
                _dictStarList[iRankType] = vStarList;
                _dictCurrentPresentInfo[iRankType] = dictCurrentPresentInfo;
                _dictSpecialReward[iRankType] = vSpecialReward;

                // Only the response for the section on display refreshes the window, and only the
                // response for the anchor's own section replaces the week-star gift set. A response
                // for any other section is cached silently.
                if (iWeekStarsRankCurIndex == rsp.iRankType || iCurPresentWeekStarType == rsp.iRankType)
                {
                    // Inside the posted action the checks run again against the values at that
                    // time, since the shown section and the window can change before the action
                    // executes.
                    Helper.InvokeOnUIAsync(() =>
                    {
                        if (iCurPresentWeekStarType == iRankType)
                        {
                            // The set is replaced, not merged, so gifts that left the anchor's own
                            // ranking stop counting in IsWeekStar.
                            this._dictCurWeekStar = vWeekStarGift;
                        }
                        if (_mainWin != null && iWeekStarsRankCurIndex == iRankType)
                        {
                            SetPanelData();
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

        }

        #region 直接获取周星数据
        /// <summary>
        /// Queries the anchor's own section. The request type here is 0, not the 1 or 2 that
        /// GetWeekStarRank sends, and the response's iRankType is taken as the anchor's section
        /// before the caches are rebuilt. With getNext the other section is requested afterwards:
        /// own section 1 asks for 2, and any other asks for 1.
        /// </summary>
        internal void AutoGetWeekStar(bool getNext = false)
        {
            try
            {
                if (lPid == 0) return;

                ZENTERIX.QueryWeekStarRankPanelReq req = new ZENTERIX.QueryWeekStarRankPanelReq();
                req.tUserId = FXService.Instance.UserId(false);
                req.lPid = lPid;
                req.iRankType = 0;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.QueryWeekStarRankPanelReq>(req, "revenueui", "queryWeekStarRankPanel");
                tafReq.OnCallRsp += (objRsp) =>
                {
                    ZENTERIX.QueryWeekStarRankPanelRsp rsp = WupHelper.PacketToResp<ZENTERIX.QueryWeekStarRankPanelRsp>(objRsp.rspPack);
                    if (rsp != null)
                    {
                        try
                        {
                            // Must come before UpdateWeekStarRankInfo, which compares against
                            // iCurPresentWeekStarType to decide whether to install the week-star
                            // set and refresh the window.
                            iCurPresentWeekStarType = rsp.iRankType;
                            UpdateWeekStarRankInfo(rsp);
                            if (getNext)
                            {
                                // GetWeekStarRank(false) sends type 2 and GetWeekStarRank(true)
                                // sends type 1, so this fetches the section that is not the
                                // anchor's.
                                if (iCurPresentWeekStarType == 1)
                                {
                                    GetWeekStarRank(false);
                                }
                                else
                                {
                                    GetWeekStarRank(true);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                };
                // The request is sent here, and the handler above runs when the response arrives.
                // A null response is ignored and leaves the caches as they were.
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Queries one section, 1 when isGame and 2 otherwise, without changing
        /// iCurPresentWeekStarType. The response only refreshes the window when that section is
        /// shown.
        /// </summary>
        internal void GetWeekStarRank(bool isGame)
        {
            try
            {
                ZENTERIX.QueryWeekStarRankPanelReq req = new ZENTERIX.QueryWeekStarRankPanelReq();
                req.tUserId = FXService.Instance.UserId(false);
                req.lPid = lPid;
                req.iRankType = isGame ? 1 : 2;
                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket<ZENTERIX.QueryWeekStarRankPanelReq>(req, "revenueui", "queryWeekStarRankPanel");
                tafReq.OnCallRsp += (objRsp) =>
                {
                    ZENTERIX.QueryWeekStarRankPanelRsp rsp = WupHelper.PacketToResp<ZENTERIX.QueryWeekStarRankPanelRsp>(objRsp.rspPack);
                    if (rsp != null)
                    {
                        try
                        {
                            UpdateWeekStarRankInfo(rsp);
                        }
                        catch
                        {
                        }
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion

        #region 命令

        DelegateCommand _CloseCmd;
        /// <summary>
        /// Closes the window and restores the view state to the anchor's own section, first gift
        /// and first notice; the caches are kept. If the window is already null, the exception from
        /// Close is swallowed before any reset.
        /// </summary>
        public DelegateCommand CloseCmd
        {
            get
            {
                return _CloseCmd != null ? _CloseCmd : (_CloseCmd = new DelegateCommand((o) =>
                {
                    try
                    {
                        _mainWin.Close();
                        _mainWin = null;
                        iWeekStarsRankCurIndex = this.iCurPresentWeekStarType;
                        iCurGiftIndex = 0;
                        iRewardIndex = 0;
                        iCurGiftIndexOne = 0;
                        iCurGiftIndexTwo = 0;
                    } catch
                    {
                    }
                }));
            }
        }

        DelegateCommand _JmpNorCmd;
        /// <summary>
        /// Jumps to the room of the anchor passed as a boxed long. Nothing happens for id 0, or
        /// when the signed-in user is the anchor of the current room. Otherwise the state is
        /// cleared and an EnterWatch message asks to enter the new room. A parameter of another
        /// type throws on the cast and is logged.
        /// </summary>
        public DelegateCommand JmpNorCmd
        {
            get
            {
                return _JmpNorCmd != null ? _JmpNorCmd : (_JmpNorCmd = new DelegateCommand((o) =>
                {
                    //进行切换
                    try
                    {
                        // This local hides the lPid property; the check below uses this.lPid for
                        // the current room.
                        long lPid = (long)o;
                        long lPidSelf = FXService.Instance.lUid;
                        if (lPid != 0 && lPidSelf != this.lPid)
                        {
                            CleanState();
                            var bcast = new EnterWatch();
                            bcast.bEnter = true;
                            bcast.lPid = lPid;
                            // Built by EntryRoomQuality.RoomViewVideoQuality from the live-cover
                            // click step and the target anchor id.
                            bcast.sContext = EntryRoomQuality.RoomViewVideoQuality(EntryRoomQuality.EntryRoomToViewVideoStep.ClickLiveCover, bcast.lPid, "", "week star to live room", 0, "pc.hypcexe.kiwi.entryroom.qs2");
                            MsgBusExImpl.Instance.PostMsg(bcast);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }

        DelegateCommand _SwitchGameCmd;
        /// <summary>
        /// Shows section 1 from the cache without sending a request, so a section not yet received
        /// shows placeholders.
        /// </summary>
        public DelegateCommand SwitchGameCmd
        {
            get
            {
                return _SwitchGameCmd != null ? _SwitchGameCmd : (_SwitchGameCmd = new DelegateCommand((o) =>
                {
                    try
                    {
                        iWeekStarsRankCurIndex = 1;
                        SetPanelData();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }

        DelegateCommand _SwitchEntCmd;
        /// <summary>
        /// Shows section 2 from the cache, in the same way as SwitchGameCmd.
        /// </summary>
        public DelegateCommand SwitchEntCmd
        {
            get
            {
                return _SwitchEntCmd != null ? _SwitchEntCmd : (_SwitchEntCmd = new DelegateCommand((o) =>
                {
                    try
                    {
                        iWeekStarsRankCurIndex = 2;
                        SetPanelData();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }
        DelegateCommand _SwitchGiftCmd;
        /// <summary>
        /// Selects a gift tab by its int index and remembers it for the shown section. Only the
        /// ranking rows and the anchor's standing are refreshed, not the cards or notices.
        /// </summary>
        public DelegateCommand SwitchGiftCmd
        {
            get
            {
                return _SwitchGiftCmd != null ? _SwitchGiftCmd : (_SwitchGiftCmd = new DelegateCommand((o) =>
                {
                    try
                    {
                        int iNewIndex = (int)o;
                        if (iWeekStarsRankCurIndex == 1)
                        {
                            iCurGiftIndexOne = iNewIndex;
                            iCurGiftIndex = iNewIndex;
                        }
                        else
                        {
                            iCurGiftIndexTwo = iNewIndex;
                            iCurGiftIndex = iNewIndex;
                        }
                        _setRankInfo();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }

                }));
            }
        }

        DelegateCommand _OpenUrlCmd;
        /// <summary>
        /// Opens the current notice's link with the shell's default handler, but only when it is an
        /// absolute http or https URL; anything else is ignored.
        /// </summary>
        public DelegateCommand OpenUrlCmd
        {
            get
            {
                return _OpenUrlCmd != null ? _OpenUrlCmd : (_OpenUrlCmd = new DelegateCommand((o) =>
                {
                    try
                    {
                        if (string.IsNullOrEmpty(sJumpUrl) || !IsWebUrl(sJumpUrl))
                        {
                            return;
                        }

                        ProcessStartInfo psi = new ProcessStartInfo();
                        psi.FileName = sJumpUrl;
                        psi.UseShellExecute = true;
                        Process.Start(psi);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }

        private static bool IsWebUrl(string url)
        {
            Uri uri;
            return Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        DelegateCommand _OpenNextUrlCmd;
        /// <summary>
        /// Same as OpenUrlCmd, for the following notice's link.
        /// </summary>
        public DelegateCommand OpenNextUrlCmd
        {
            get
            {
                return _OpenNextUrlCmd != null ? _OpenNextUrlCmd : (_OpenNextUrlCmd = new DelegateCommand((o) =>
                {
                    try
                    {
                        if (string.IsNullOrEmpty(sJumpUrlNext) || !IsWebUrl(sJumpUrlNext))
                        {
                            return;
                        }

                        ProcessStartInfo psi = new ProcessStartInfo();
                        psi.FileName = sJumpUrlNext;
                        psi.UseShellExecute = true;
                        Process.Start(psi);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                }));
            }
        }
        #endregion

        /// <summary>  
        /// 设置WeekStarsWindow
        /// </summary>  
        public void SetPanelData()
        {
            try
            {
                // Slots are created once (12 champion cards, 12 gift tabs and 10 ranking rows),
                // and later calls only rewrite them. A cache longer than its slot list is cut to
                // the slot count.
                if (vChampionList.Count == 0)
                {
                    ObservableCollection<ChampionInfo> vChampionList = new ObservableCollection<ChampionInfo>();
                    for (int i = 0; i < 12; i++)
                    {
                        ChampionInfo champion = new ChampionInfo();
                        champion.giftInfo = new GiftInfo();
                        champion.giftInfo.iRank = -1;
                        champion.presentInfo = new StarPresentInfo();
                        vChampionList.Add(champion);
                    }
                    this.vChampionList = vChampionList;
                }

                if (vWeekStarGiftList.Count == 0)
                {
                    ObservableCollection<GiftInfo> vWeekStarGiftList = new ObservableCollection<GiftInfo>();
                    for (int i = 0; i < 12; i++)
                    {
                        vWeekStarGiftList.Add(new GiftInfo());
                    }
                    this.vWeekStarGiftList = vWeekStarGiftList;
                }

                if (vWeekStarPresentRankList.Count == 0)
                {
                    ObservableCollection<StarPresentInfo> vWeekStarPresentRankList = new ObservableCollection<StarPresentInfo>();
                    for (int i = 0; i < 10; i++)
                    {
                        vWeekStarPresentRankList.Add(new StarPresentInfo());
                    }
                    this.vWeekStarPresentRankList = vWeekStarPresentRankList;
                }

                // Restores the gift choice remembered for the shown section.
                iCurGiftIndex = iWeekStarsRankCurIndex == 1 ? iCurGiftIndexOne : iCurGiftIndexTwo;

                iChampionCount = 0;
                if (_dictlastChamp.ContainsKey(iWeekStarsRankCurIndex))
                {
                    iChampionCount = _dictlastChamp[iWeekStarsRankCurIndex].Count();
                    // Example: 5 cached champions give width 170 and a clip of 160 by 89; slots 0
                    // to 4 are filled and slots 5 to 11 are marked -1.
                    if (iChampionCount <= 4)
                    {
                        iChampionWidth = 130;
                    }
                    else
                    {
                        iChampionWidth = 170;
                    }
                    rectChampClip = new RectangleGeometry(new Rect(0, 0, iChampionWidth - 10, 89), 5, 5);

                    int minChampionCount = Math.Min(vChampionList.Count, iChampionCount);
                    int index = 0;
                    for (; index < minChampionCount; index++)
                    {
                        // The iRank of a filled card receives the cached gift id, and cards past
                        // the cached count get -1 below.
                        vChampionList.ElementAt(index).giftInfo.iRank = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).giftInfo.iGiftId;
                        vChampionList.ElementAt(index).giftInfo.iStarType = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).giftInfo.iStarType;
                        vChampionList.ElementAt(index).giftInfo.iSpecialReward = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).giftInfo.iSpecialReward;
                        vChampionList.ElementAt(index).giftInfo.sGiftName = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).giftInfo.sGiftName;
                        vChampionList.ElementAt(index).giftInfo.imgPropImage = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).giftInfo.imgPropImage;
                        // The icon is null when GetPropImage only started a download while the
                        // response was converted. Asking again picks up a file saved since then.
                        if (vChampionList.ElementAt(index).giftInfo.imgPropImage == null)
                        {
                            vChampionList.ElementAt(index).giftInfo.sGiftName = GetPropName(_dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).giftInfo.iGiftId);
                            vChampionList.ElementAt(index).giftInfo.imgPropImage = GetPropImage(_dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).giftInfo.iGiftId);
                        }

                        // A champion with id 0 is an empty seat and shows the placeholder nick
                        // with no logo.
                        if (_dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).presentInfo.lPid == 0)
                        {
                            vChampionList.ElementAt(index).presentInfo.lPid = 0;
                            vChampionList.ElementAt(index).presentInfo.sNick = "虚位以待";
                            vChampionList.ElementAt(index).presentInfo.sLogo = "";
                        }
                        else
                        {
                            vChampionList.ElementAt(index).presentInfo.lPid = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).presentInfo.lPid;
                            vChampionList.ElementAt(index).presentInfo.sNick = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).presentInfo.sNick;
                            vChampionList.ElementAt(index).presentInfo.sLogo = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).presentInfo.sLogo;
                        }
                        vChampionList.ElementAt(index).presentInfo.lNumber = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).presentInfo.lNumber;
                        vChampionList.ElementAt(index).presentInfo.bLiving = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).presentInfo.bLiving;

                        vChampionList.ElementAt(index).presentInfo.bBuff = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).presentInfo.bBuff;
                        vChampionList.ElementAt(index).presentInfo.sBuffInfo = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).presentInfo.sBuffInfo;
                        vChampionList.ElementAt(index).presentInfo.iRankScoreMode = _dictlastChamp[iWeekStarsRankCurIndex].ElementAt(index).presentInfo.iRankScoreMode;
                    }
                    for (; index < vChampionList.Count; index++)
                    {
                        vChampionList.ElementAt(index).giftInfo.iRank = -1;
                    }
                }
                else
                {
                    for (int index = 0; index < vChampionList.Count; index++)
                    {
                        vChampionList.ElementAt(index).giftInfo.iRank = -1;
                    }
                }

                iWeekStarGiftCount = 0;

                if (_dictCurGiftList.ContainsKey(iWeekStarsRankCurIndex))
                {
                    iWeekStarGiftCount = _dictCurGiftList[iWeekStarsRankCurIndex].Count();
                    // Example: 3 cached gifts give width 128 and a clip of 120 by 42; 6 gifts give
                    // 86 and 78 by 42.
                    if (iWeekStarGiftCount <= 4)
                    {
                        iGiftWidth = 128;
                    }
                    else
                    {
                        iGiftWidth = 86;
                    }
                    rectGifClip = new RectangleGeometry(new Rect(0, 0, iGiftWidth - 8, 42), 5, 5);

                    int minGiftCount = Math.Min(vWeekStarGiftList.Count, iWeekStarGiftCount);
                    int index = 0;
                    for (; index < minGiftCount; index++)
                    {
                        // Filled tabs use their slot position as iRank.
                        vWeekStarGiftList.ElementAt(index).iRank = index;
                        vWeekStarGiftList.ElementAt(index).iGiftId = _dictCurGiftList[iWeekStarsRankCurIndex].ElementAt(index).iGiftId;
                        vWeekStarGiftList.ElementAt(index).iStarType = _dictCurGiftList[iWeekStarsRankCurIndex].ElementAt(index).iStarType;
                        vWeekStarGiftList.ElementAt(index).iSpecialReward = _dictCurGiftList[iWeekStarsRankCurIndex].ElementAt(index).iSpecialReward;
                        vWeekStarGiftList.ElementAt(index).sGiftName = _dictCurGiftList[iWeekStarsRankCurIndex].ElementAt(index).sGiftName;
                        vWeekStarGiftList.ElementAt(index).imgPropImage = _dictCurGiftList[iWeekStarsRankCurIndex].ElementAt(index).imgPropImage;
                        if (vWeekStarGiftList.ElementAt(index).imgPropImage == null)
                        {
                            vWeekStarGiftList.ElementAt(index).sGiftName = GetPropName(vWeekStarGiftList.ElementAt(index).iGiftId);
                            vWeekStarGiftList.ElementAt(index).imgPropImage = GetPropImage(vWeekStarGiftList.ElementAt(index).iGiftId);
                        }
                    }
                    for (; index < vChampionList.Count; index++)
                    {
                        vWeekStarGiftList.ElementAt(index).iRank = -1;
                    }
                }
                else
                {
                    for (int index = 0; index < vWeekStarGiftList.Count; index++)
                    {
                        vWeekStarGiftList.ElementAt(index).iRank = -1;
                    }
                }
                // Order matters: _setRankInfo reads the gift ids just written to the tabs, and
                // RefreshRewardText reads the shown section.
                _setRankInfo();
                RefreshRewardText();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Fills the anchor's standing and the ten ranking rows for the selected gift. The gift id
        /// comes from the tab slot, and the star list from _dictStarList at the same index. When
        /// the index is outside the tab range, the image, score and place keep their previous
        /// values.
        /// </summary>
        private void _setRankInfo()
        {
            try
            {
                int giftId = 0;
                if (iCurGiftIndex >= 0 && iCurGiftIndex < vWeekStarGiftList.Count)
                {
                    giftId = vWeekStarGiftList.ElementAt(iCurGiftIndex).iGiftId;

                    imgPresentPropImage = GetPropImage(giftId);
                    lPresentScore = 0;
                    iPresentRank = 0;
                    if (_dictCurrentPresentInfo.ContainsKey(iWeekStarsRankCurIndex) && _dictCurrentPresentInfo[iWeekStarsRankCurIndex].ContainsKey(giftId))
                    {
                        lPresentScore = _dictCurrentPresentInfo[iWeekStarsRankCurIndex][giftId].lNumber;
                        iPresentRank = _dictCurrentPresentInfo[iWeekStarsRankCurIndex][giftId].iRank;
                        // A place of 0 or less means unranked and is shown as 9999.
                        if (iPresentRank <= 0)
                        {
                            iPresentRank = 9999;
                        }
                    }
                }
                // Maps a rank to its row slot: rank 1 goes to slot 1, rank 2 to slot 0, and the
                // rest keep their position. Example: two entries put rank 1 in slot 1 and rank 2
                // in slot 0; slot 2 gets a rank-3 placeholder, and slots 3 to 9 are marked -1.
                int[] iInOrder = new int[] { 1, 0, 2, 3, 4, 5, 6, 7, 8, 9 };
                if (_dictCurrentPresentInfo.ContainsKey(iWeekStarsRankCurIndex))
                {
                    // _dictCurrentPresentInfo and _dictStarList are stored together for each
                    // section, so the key tested above is also present in _dictStarList.
                    if (iCurGiftIndex >= 0 && iCurGiftIndex < _dictStarList[iWeekStarsRankCurIndex].Count)
                    {
                        List<StarPresentInfo> vStarPresent = _dictStarList[iWeekStarsRankCurIndex][iCurGiftIndex];
                        int minStarListCount = Math.Min(vWeekStarPresentRankList.Count, vStarPresent.Count);
                        int index = 0;
                        for (; index < minStarListCount; index++)
                        {
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).iRank = index + 1;
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).lPid = vStarPresent.ElementAt(index).lPid;
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).lNumber = vStarPresent.ElementAt(index).lNumber;
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).sNick = vStarPresent.ElementAt(index).sNick;
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).sLogo = vStarPresent.ElementAt(index).sLogo;

                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).bLiving = vStarPresent.ElementAt(index).bLiving;
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).bBuff = vStarPresent.ElementAt(index).bBuff;
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).sBuffInfo = vStarPresent.ElementAt(index).sBuffInfo;
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).iRankScoreMode = vStarPresent.ElementAt(index).iRankScoreMode;
                        }
                        // The first three places are always shown. Places without a star get the
                        // placeholder nick, no logo and zero score.
                        for (; index < 3; index++)
                        {
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).iRank = index + 1;
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).lPid = 0;
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).lNumber = 0;
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).sNick = "虚位以待";
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).sLogo = "";

                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).bLiving = false;
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).bBuff = false;
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).iRankScoreMode = 0;
                        }
                        for (; index < vWeekStarPresentRankList.Count; index++)
                        {
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).iRank = -1;
                        }
                    }
                    else
                    {
                        // A gift index past the section's ranking lists hides every row.
                        for (int index = 0; index < vWeekStarPresentRankList.Count; index++)
                        {
                            vWeekStarPresentRankList.ElementAt(iInOrder[index]).iRank = -1;
                        }
                    }
                }
                else
                {
                    // When the shown section has no cache, the top three rows show placeholders
                    // and the rest are hidden.
                    for (int index = 0; index < 3; index++)
                    {
                        vWeekStarPresentRankList.ElementAt(iInOrder[index]).iRank = index + 1;
                        vWeekStarPresentRankList.ElementAt(iInOrder[index]).lPid = 0;
                        vWeekStarPresentRankList.ElementAt(iInOrder[index]).sNick = "虚位以待";
                        vWeekStarPresentRankList.ElementAt(iInOrder[index]).sLogo = "";
                        vWeekStarPresentRankList.ElementAt(iInOrder[index]).lNumber = 0;

                        vWeekStarPresentRankList.ElementAt(iInOrder[index]).bLiving = false;
                        vWeekStarPresentRankList.ElementAt(iInOrder[index]).bBuff = false;
                        vWeekStarPresentRankList.ElementAt(iInOrder[index]).iRankScoreMode = 0;
                    }
                    for (int index = 3; index < vWeekStarPresentRankList.Count; index++)
                    {
                        vWeekStarPresentRankList.ElementAt(iInOrder[index]).iRank = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Number of notices for the shown section, or 0 when that section has no cache.
        /// </summary>
        public int GetRewardCount()
        {
            try
            {
                if (_dictSpecialReward.ContainsKey(iWeekStarsRankCurIndex))
                {
                    return _dictSpecialReward[iWeekStarsRankCurIndex].Count;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return 0;
        }

        /// <summary>
        /// Shows the notice at iRewardIndex and prepares the next one. With no notices all four
        /// texts are cleared. With one notice only the current text is shown and the ticker stays
        /// stopped; with more the ticker starts. Example: 3 notices at index 2 show notice 2 and
        /// prepare notice 0.
        /// </summary>
        public void RefreshRewardText()
        {
            try
            {
                _specialRewardText?.Reset();
                int iRewardCount = GetRewardCount();
                if (iRewardCount == 0)
                {
                    sRewardInfo = "";
                    sJumpUrl = "";
                    sRewardInfoNext = "";
                    sJumpUrlNext = "";
                    return;
                }

                // After a switch to a section with fewer notices the index can be out of range.
                // It then starts again from the first notice.
                if (iRewardIndex >= iRewardCount)
                {
                    iRewardIndex = 0;
                }
                if (iRewardIndex < iRewardCount)
                {
                    SpecialReward specialReward = _dictSpecialReward[iWeekStarsRankCurIndex][iRewardIndex];
                    sRewardInfo = specialReward.sRewardInfo;
                    sJumpUrl = specialReward.sJumpUrl;
                }

                if (iRewardCount > 1)
                {
                    // Wraps to the first notice after the last, so with two notices the pair
                    // alternates between 0 and 1.
                    int iRewardIndexNext = (iRewardIndex + 1) % iRewardCount;
                    SpecialReward specialReward = _dictSpecialReward[iWeekStarsRankCurIndex][iRewardIndexNext];
                    sRewardInfoNext = specialReward.sRewardInfo;
                    sJumpUrlNext = specialReward.sJumpUrl;
                    _specialRewardText?.StartTime();
                }
                else
                {
                    sRewardInfoNext = "";
                    sJumpUrlNext = "";
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Advances to the next notice, wrapping at the count, and redraws both texts. Nothing
        /// happens when the shown section has no notices. Example: count 3 at index 2 moves to 0.
        /// </summary>
        public void NextRewardText()
        {
            try
            {
                int iRewardCount = GetRewardCount();
                if (iRewardCount == 0)
                {
                    return;
                }
                this.iRewardIndex = (this.iRewardIndex + 1) % iRewardCount;
                RefreshRewardText();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
