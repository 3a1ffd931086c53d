/*
 * Holds the state behind a filterable, paged list of recommended guru cards for one game and tag.
 * It keeps option lists for sort, price, skill, skill level and gender, each with a bitmask
 * selection, plus the card list and an audio animation frame. GetOrderOptionData starts a first
 * fetch whose response also rebuilds the skill and level options, while UpdateGuruList refetches
 * or pages with the current selection from a pool thread. getGuruListData sends the request; its
 * callback fills cards on the UI thread, skipping duplicate master uids and chaining page requests
 * until 20 cards or an empty page. A timer cycles iPlayAudioIndex through 12 frames, and every
 * full refresh stops it along with the audio player.
 */
using BelvaTra.Log;
using ZENTERIX;
using System;
using Zenterix.MsgBus;
using Wup;
using BelvaTra;
using System.Linq;
using BelvaTra.Net;
using System.Threading;
using BelvaTra.UILibrary.Helper;
using BelvaTra.Dispatcher;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Timers;
using BelvaTra.Report;

namespace Zenterix.JiaoYou.OrderModule.Guru.ViewModel
{
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = BelvaTra.Net.TafReq;
    /// <summary>
    /// Instance hands out one lazily created shared object. Each selection is a bitmask over the
    /// lTagIndex values of its option list, and MAX_ITEM_INDEX stands for the default entry,
    /// meaning no filter.
    /// </summary>
    public class GuruListVM : ViewModelBase
    {
        /// <summary>
        /// Lazy built from a factory uses its default thread-safe mode, so the constructor runs at
        /// most once even if several threads read Instance first at the same time.
        /// </summary>
        private static readonly Lazy<GuruListVM> lazy = new Lazy<GuruListVM>(
            () => { return new GuruListVM(); });

        public static GuruListVM Instance
        {
            get { return lazy.Value; }
        }

        private bool _bSkillNameVisible = true;
        /// <summary>
        /// Turned on by the first-fetch callback when the response lists more than one skill, and
        /// off otherwise or when a new list is requested.
        /// </summary>
        public bool bSkillNameVisible
        {
            get
            {
                return _bSkillNameVisible;
            }
            set
            {
                Set("bSkillNameVisible", ref _bSkillNameVisible, value);
            }
        }

        /// <summary>
        /// nodata
        /// </summary>
        private bool _bIsEmptyList = true;
        /// <summary>
        /// Set to true on Reset and recomputed after each chunk of cards is added, so it stays true
        /// until a response actually yields a card.
        /// </summary>
        public bool bIsEmptyList
        {
            get
            {
                return _bIsEmptyList;
            }
            set
            {
                Set("bIsEmptyList", ref _bIsEmptyList, value);
            }
        }

        /// <summary>
        /// Sorter ComboBox items
        /// </summary>
        private ObservableCollection<SorterItem> _vSorterItems = new ObservableCollection<SorterItem>();
        public ObservableCollection<SorterItem> vSorterItems
        {
            get
            {
                return _vSorterItems;
            }
            set
            {
                Set("vSorterItems", ref _vSorterItems, value);
            }
        }

        /// <summary>
        /// Current Select Sorter ComboBox items Index
        /// </summary>
        private long _iSorterSelect = MAX_ITEM_INDEX;
        /// <summary>
        /// Used as a single choice: getGuruListData and UpdateGuruList only ask whether it equals
        /// MAX_ITEM_INDEX and whether bit 0 is set, so tag 1 means ascending and tag 2 descending.
        /// </summary>
        public long iSorterSelect
        {
            get
            {
                return _iSorterSelect;
            }
            set
            {
                Set("iSorterSelect", ref _iSorterSelect, value);
                // An item is checked when all bits of its tag are in the value. For MAX_ITEM_INDEX
                // only the default entry matches, because tags 1 and 2 share no bit with
                // 0x1000000; a value of 3 would check both sort entries.
                foreach (var item in vSorterItems)
                {
                    if ((item.lTagIndex & value) == item.lTagIndex)
                    {
                        item.bIsCheck = true;
                    }
                    else
                    {
                        item.bIsCheck = false;
                    }

                }
            }
        }

        /// <summary>
        /// Detail Card Items
        /// </summary>
        private ObservableCollection<GuruCardItem> _vGuruCardItems = new ObservableCollection<GuruCardItem>();
        public ObservableCollection<GuruCardItem> vGuruCardItems
        {
            get
            {
                return _vGuruCardItems;
            }
            set
            {
                Set("vGuruCardItems", ref _vGuruCardItems, value);
            }
        }

        /// <summary>
        /// "Price"ComboBox items
        /// </summary>
        private ObservableCollection<PriceItem> _vPrices = new ObservableCollection<PriceItem>();
        public ObservableCollection<PriceItem> vPrices
        {
            get
            {
                return _vPrices;
            }
            set
            {
                Set("vPrices", ref _vPrices, value);
            }
        }

        /// <summary>
        /// Current Select "Price"ComboBox items Index
        /// </summary>
        private long _iPriceSelect = MAX_ITEM_INDEX;
        public long iPriceSelect
        {
            get
            {
                return _iPriceSelect;
            }
            set
            {
                // Check flags are updated here before Set raises the change, whereas the other
                // selection setters update them after. For example, value 5 checks the entries
                // tagged 1 and 4, whose iValue is 500 and 1500.
                foreach (var item in vPrices)
                {
                    if ((item.lTagIndex & value) == item.lTagIndex)
                    {
                        item.bIsCheck = true;
                    }
                    else
                    {
                        item.bIsCheck = false;
                    }
                }
                Set("iPriceSelect", ref _iPriceSelect, value);
            }
        }

        /// <summary>
        /// "Skill"ComboBox items
        /// </summary>
        private ObservableCollection<GuruSkillItem> _vOrderSkillOptionItems = new ObservableCollection<GuruSkillItem>();
        public ObservableCollection<GuruSkillItem> vOrderSkillOptionItems
        {
            get
            {
                return _vOrderSkillOptionItems;
            }
            set
            {
                Set("vOrderSkillOptionItems", ref _vOrderSkillOptionItems, value);
            }
        }

        /// <summary>
        /// Current Select "Skill"ComboBox items Index
        /// </summary>
        private long _iSkillSelect = MAX_ITEM_INDEX;
        public long iSkillSelect
        {
            get
            {
                return _iSkillSelect;
            }
            set
            {
                Set("iSkillSelect", ref _iSkillSelect, value);
                // getSelectSkill compares this value to a tag by equality, so only a single-bit
                // value or MAX_ITEM_INDEX picks a skill; any other value makes the request fall
                // back to _iCurrentSkillId.
                foreach (var item in vOrderSkillOptionItems)
                {
                    if ((item.lTagIndex & value) == item.lTagIndex)
                    {
                        item.bIsCheck = true;
                    }
                    else
                    {
                        item.bIsCheck = false;
                    }
                }
            }
        }

        /// <summary>
        /// "Skill Level"ComboBox items
        /// </summary>
        private ObservableCollection<SkillLevelItem> _vOrderSkillLevelItems = new ObservableCollection<SkillLevelItem>();
        public ObservableCollection<SkillLevelItem> vOrderSkillLevelItems
        {
            get
            {
                return _vOrderSkillLevelItems;
            }
            set
            {
                Set("vOrderSkillLevelItems", ref _vOrderSkillLevelItems, value);
            }
        }
        
        /// <summary>
        /// Current Select "Skill Level"ComboBox items Index
        /// </summary>
        private long _iSkillLevelSelect = MAX_ITEM_INDEX;
        public long iSkillLevelSelect
        {
            get
            {
                return _iSkillLevelSelect;
            }
            set
            {
                Set("iSkillLevelSelect", ref _iSkillLevelSelect, value);
                // Levels are a true multi-select: getSelectSkillLevel sends the name of every item
                // whose bit is set here.
                foreach (var item in vOrderSkillLevelItems)
                {
                    if ((item.lTagIndex & value) == item.lTagIndex)
                    {
                        item.bIsCheck = true;
                    }
                    else
                    {
                        item.bIsCheck = false;
                    }
                }
            }
        }

        /// <summary>
        /// "Gender"ComboBox items
        /// </summary>
        private ObservableCollection<GenderItem> _vGenderItems = new ObservableCollection<GenderItem>();
        public ObservableCollection<GenderItem> vGenderItems
        {
            get
            {
                return _vGenderItems;
            }
            set
            {
                Set("vGenderItems", ref _vGenderItems, value);
            }
        }

        /// <summary>
        /// Current Select "Gender"ComboBox items Index
        /// </summary>
        private long _iGenderItemSelect = MAX_ITEM_INDEX;
        public long iGenderItemSelect
        {
            get
            {
                return _iGenderItemSelect;
            }
            set
            {
                Set("iGenderItemSelect", ref _iGenderItemSelect, value);
                // Gender is matched by exact tag in getSelectGender, so a combined value like 3
                // checks both entries here but sends the fallback 2.
                foreach (var item in vGenderItems)
                {
                    if ((item.lTagIndex & value) == item.lTagIndex)
                    {
                        item.bIsCheck = true;
                    }
                    else
                    {
                        item.bIsCheck = false;
                    }
                }
            }
        }

        /// <summary>
        /// Rec Params used
        /// </summary>
        private int _iSkillid = -1;
        /// <summary>
        /// Skill id the request uses when the caller passes 0. The first-fetch callback sets it to
        /// the only listed skill's id, or to 0 when there are several or none; Reset clears it.
        /// </summary>
        public int _iCurrentSkillId { get; set; }
        /// <summary>
        /// Game and tag of the shown list; GetOrderOptionData resets every selection when either
        /// changes.
        /// </summary>
        public int _iGameId;
        public string _sGameTag = "";
        /// <summary>
        /// Page index of the latest request in the current chain. Full refreshes restart it at 0,
        /// and the callback adds one when a next-page response holds masters.
        /// </summary>
        private int _iShowPage;

        /// <summary>
        /// Read-only views of the game id and tag passed to GetOrderOptionData.
        /// </summary>
        public int gameid
        {
            get
            {
                return _iGameId;
            }
        }

        public string gametag
        {
            get
            {
                return _sGameTag;
            }
        }

        //skillname-skillid dict
        Dictionary<long, string> _dictSkill = new Dictionary<long, string>();
        /// <summary>
        /// Skill list from the last first-fetch response; SelectSkill reads each skill's
        /// comma-separated level names from it.
        /// </summary>
        List<AccompanySkillProfile> _vSkillProfiles;
        /// <summary>
        /// Used as a set of master uids already shown, so pages that overlap do not add a card
        /// twice; it is cleared together with the cards.
        /// </summary>
        Dictionary<long, long> _dictGurnCardUidItem = new Dictionary<long, long>();

        /// <summary>
        /// DateTime.Now.Ticks (100 ns units) of the last UpdateGuruList request, 0 before any,
        /// compared against a 1.5 second window.
        /// </summary>
        ulong _lastGetTick = 0;
        /// <summary>
        /// True while a throttled full refresh is sleeping; other full refreshes return at once
        /// during that time.
        /// </summary>
        bool _bWait;

        /// <summary>
        /// Current animation frame; it starts at 1 and cycles 0 to 11 while the timer runs.
        /// </summary>
        int _iPlayAudioIndex = 1;
        const int _iMaxIndex = 12;
        /// <summary>
        /// Context passed to the latest startTimer call, which stopTimer compares with its own
        /// argument.
        /// </summary>
        long _lTimerContext;
        System.Timers.Timer _audioPlayerTimer = null;

        /// <summary>
        /// 0x1000000 is 2^24. It is the tag of every default entry and the selection value meaning
        /// no filter, while real option tags are powers of two starting at 1.
        /// </summary>
        public static long MAX_ITEM_INDEX { get; } = 0x1000000;

        /// <summary>
        /// Only the price, sort and gender lists are fixed here; skill and level options come from
        /// the server response. Any exception is swallowed, which leaves the lists that were not
        /// yet assigned empty.
        /// </summary>
        public GuruListVM()
        {
            try
            {
                //Init price list
                ObservableCollection<PriceItem> vTempPrice = new ObservableCollection<PriceItem>();
                vTempPrice.Add(new PriceItem
                {
                    lTagIndex = MAX_ITEM_INDEX,
                    sPricesText = "不限",
                    bDefault = true,
                    iValue = 0
                });
                // For i from 1 to 6 the tag is 2^(i-1), the label i*5 and iValue i*500. For
                // example, i = 3 gives tag 4, label 15 and iValue 1500, which getSelectPrice
                // sends.
                for (uint i = 1; i <= 6; ++i)
                {
                    vTempPrice.Add(new PriceItem
                    {
                        lTagIndex = (long)Math.Pow(2, i - 1),
                        sPricesText = string.Format("{0}币", i * 5),
                        iValue = i * 5 * 100,
                    });
                }

                //Init sort list
                ObservableCollection<SorterItem> vTempSorterItem = new ObservableCollection<SorterItem>();
                vTempSorterItem.Add(new SorterItem
                {
                    lTagIndex = MAX_ITEM_INDEX,
                    sSorterText = "智能排序",
                    bDefault = true
                });
                // Sort tags are bits 0 and 1, and the request reads bit 0 for ascending order: tag
                // 1 sends iAsc 1 and tag 2 sends iAsc 0.
                vTempSorterItem.Add(new SorterItem
                {
                    lTagIndex = 1,
                    sSorterText = "价格升序",
                    bDefault = false,
                    iValue = 1
                });
                vTempSorterItem.Add(new SorterItem
                {
                    lTagIndex = 2,
                    sSorterText = "价格降序",
                    bDefault = false,
                    iValue = 0
                });

                //Init Gender list
                ObservableCollection<GenderItem> vTempGender = new ObservableCollection<GenderItem>();
                // The iValue becomes the request's iGender; the default entry's 2 is also the
                // value getSelectGender and getGuruListData fall back to.
                vTempGender.Add(new GenderItem
                {
                    lTagIndex = MAX_ITEM_INDEX,
                    sGenderText = "全部",
                    bDefault = true,
                    iValue = 2
                });
                vTempGender.Add(new GenderItem
                {
                    lTagIndex = 1,
                    sGenderText = "男",
                    bDefault = false,
                    iValue = 1
                });
                vTempGender.Add(new GenderItem
                {
                    lTagIndex = 2,
                    sGenderText = "女",
                    bDefault = false,
                    iValue = 0
                });

                // Assigning through the properties raises change notifications for the new lists.
                vPrices = vTempPrice;
                vSorterItems = vTempSorterItem;
                vGenderItems = vTempGender;
            }
            catch
            {
            }
        }

        public void init()
        {
        }

        /// <summary>
        /// Starts a fresh list for a game and tag: it always requests page 0 as a first fetch, so
        /// the response also rebuilds skill options. The current selection is used, which after a
        /// Reset is all defaults.
        /// </summary>
        public void GetOrderOptionData(int gameid, string tag)
        {
            // Staying on the same game and tag keeps the user's filters and skill options.
            if (gameid != _iGameId || tag != _sGameTag)
            {
                Reset();
            }

            _iGameId = gameid;
            _sGameTag = tag;
            // Hidden until the response shows more than one skill.
            bSkillNameVisible = false;

            _iShowPage = 0;

            // Examples: selection 1 gives type 1 and ascending 1; selection 2 gives type 1 and
            // ascending 0; MAX_ITEM_INDEX gives 0 and 0, since bit 0 of 0x1000000 is clear.
            int iSorterType = (_iSorterSelect == MAX_ITEM_INDEX) ? 0 : 1;
            int iSorterAcs = (_iSorterSelect & 0x1) == 1 ? 1 : 0;
            int iSkillId = getSelectSkill();
            getGuruListData(true, false, iSorterType, iSorterAcs, iSkillId, getSelectSkillLevel(), getSelectGender(), getSelectPrice());

            // Page-view report; the uid is sent as "unlogin" when the user is not logged in, and
            // the time is local.
            ReportProxy.WelritoEvent( string.Format("View/Peiwan/pc_DashenList/pageView&uid={0}&time={1}&GameId={2}&TagId={3}",
                            !CenterInfo.Instance.UserInfo.bLogined ? "unlogin" : CenterInfo.Instance.UserId(false).lUid.ToString(),
                            DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), _iGameId, _sGameTag));
        }

        /// <summary>
        /// Stops the animation and audio, drops the skill and level options and returns every
        /// selection to MAX_ITEM_INDEX. Exceptions are swallowed.
        /// </summary>
        void Reset()
        {
            try
            {
                bIsEmptyList = true;
                //clear film
                stopTimer();
                AudioPlayerInterface.Instance().stop();

                // -1 matches no skill id, so the next SelectSkill, even for 0, rebuilds the level
                // list.
                _iSkillid = -1;
                _iCurrentSkillId = 0;
                vOrderSkillOptionItems.Clear();
                vOrderSkillLevelItems.Clear();

                // The skill and level lists were just emptied, so their setters check nothing; the
                // fixed lists end with only their default entry checked.
                iSkillSelect = MAX_ITEM_INDEX;
                iSkillLevelSelect = MAX_ITEM_INDEX;
                iGenderItemSelect = MAX_ITEM_INDEX;
                iSorterSelect = MAX_ITEM_INDEX;
                iPriceSelect = MAX_ITEM_INDEX;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Single select by exact tag. It returns 0 for the default entry or when no tag matches,
        /// and getGuruListData then uses _iCurrentSkillId.
        /// </summary>
        int getSelectSkill()
        {
            int iSkillId = 0;
            if (_iSkillSelect != MAX_ITEM_INDEX)
            {
                foreach (var item in vOrderSkillOptionItems)
                {
                    if (item.lTagIndex == _iSkillSelect)
                    {
                        iSkillId = item.iId;
                        break;
                    }
                }
            }
            return iSkillId;
        }

        /// <summary>
        /// Exact tag match; the default entry also carries 2, so MAX_ITEM_INDEX and an unmatched
        /// value both yield 2.
        /// </summary>
        int getSelectGender()
        {
            int iGender = 2;
            foreach (var item in vGenderItems)
            {
                if (item.lTagIndex == _iGenderItemSelect)
                {
                    iGender = item.iValue;
                    break;
                }
            }
            return iGender;
        }

        /// <summary>
        /// Example: a selection of 5 matches tags 1 and 4, giving the first and third level names.
        /// An empty list means no level filter.
        /// </summary>
        List<string> getSelectSkillLevel()
        {
            List<string> vSkillLevel = new List<string>();
            if (_iSkillLevelSelect != MAX_ITEM_INDEX)
            {
                foreach (var item in vOrderSkillLevelItems)
                {
                    if ((item.lTagIndex & _iSkillLevelSelect) == item.lTagIndex)
                    {
                        vSkillLevel.Add(item.sLevelName);
                    }
                }
            }
            return vSkillLevel;
        }

        /// <summary>
        /// Example: a selection of 6 matches tags 2 and 4, giving 1000 and 1500. An empty list
        /// means no price filter.
        /// </summary>
        List<int> getSelectPrice()
        {
            List<int> vPrice = new List<int>();
            if (_iPriceSelect != MAX_ITEM_INDEX)
            {
                foreach (var item in vPrices)
                {
                    if ((item.lTagIndex & _iPriceSelect) == item.lTagIndex)
                    {
                        vPrice.Add((int)item.iValue);
                    }

                }
            }
            return vPrice;
        }

        /// <summary>
        /// Builds a RecMasterListReq from the arguments and the current game and tag, sends it as
        /// getRecMasterList, and handles the reply in ActOnCall. Null lists are sent as empty ones.
        /// </summary>
        public void getGuruListData(bool bIsFirstGet = true, bool bShowNextPage = false, int iSorterType = 0, int iSorterAcs = 0, int iSkillId = 0, List<string> vSkillLevel = null, int iGender = 2, List<int> vPrice = null)
        {
            // create request package
            RecMasterListReq tReq = new RecMasterListReq();

            //User
            tReq.tId = CenterInfo.Instance.UserId(false);
            tReq.tFilter = new MasterFilter();
            tReq.tFilter.vSkillLevel = vSkillLevel == null ? new List<string>() : vSkillLevel;
            // With a single listed skill, the request uses that skill even when the user picked
            // the default entry.
            tReq.tFilter.iSkillId = (iSkillId == 0) ? _iCurrentSkillId : iSkillId;
            tReq.tFilter.iGameId = _iGameId;
            tReq.tFilter.sListTagId = _sGameTag;
            tReq.tFilter.iGender = iGender;
            tReq.tFilter.vPrice = vPrice == null ? new List<int>() : vPrice;
            // A next-page request asks for _iShowPage + 1; anything else restarts at page 0.
            tReq.iPage = (bShowNextPage ? _iShowPage + 1 : 0);
            tReq.tSorter = new MasterSorter();
            tReq.tSorter.iSorter = iSorterType;
            tReq.tSorter.iAsc = iSorterAcs;

            // create request
            TafReq req = new TafReq();

            //pack req
            req.Pack = WupHelper.MakeupPacket(tReq, "accompanyui", "getRecMasterList");

            //req callback
            req.ActOnCall = (packet, id, iRet, tempobj) =>
            {
                // A failed call or an unparsable reply is logged and dropped, leaving the current
                // cards and options as they were.
                try
                {
                    if (packet == null || iRet != 0)
                    {
                        Logging.Impl.Info($"获取推荐大神信息失败,lUid={tReq.tId.lUid},iRet={iRet}");
                        return;
                    }
                    //analysis resp
                    var rsp = WupHelper.PacketToResp<RecMasterListRsp>(packet);
                    if (rsp == null)
                    {
                        Logging.Impl.Info($"rsp == null!");
                        return;
                    }

                    // Only GetOrderOptionData passes true, so skill options are rebuilt once per
                    // new list and paging keeps them.
                    if (bIsFirstGet)
                    {
                        ///process skills 
                        if (rsp.vSkill.Count > 1)
                        {
                            // With several skills the cards show skill names and no fallback skill
                            // applies.
                            bSkillNameVisible = true;
                            _iCurrentSkillId = 0;
                        }
                        else
                        {
                            // With one skill its id becomes the fallback; with none the fallback
                            // is 0.
                            _iCurrentSkillId = rsp.vSkill.Count > 0 ? rsp.vSkill[0].iId : 0;
                            bSkillNameVisible = false;
                        }
                        _dictSkill.Clear();
                        _vSkillProfiles = rsp.vSkill;
                        ObservableCollection<GuruSkillItem> vTempGuruSkill = new ObservableCollection<GuruSkillItem>();
                        vTempGuruSkill.Add(new GuruSkillItem
                        {
                            iId = 0,
                            sSkillName = "全部",
                            lTagIndex = MAX_ITEM_INDEX,
                            bDefault = true
                        });
                        // n counts only added skills, so tags run 1, 2, 4… over skills with a
                        // positive id. For ids 0, 7 and 9, id 7 gets tag 1 and id 9 gets tag 2.
                        long n = 0;
                        foreach (AccompanySkillProfile skill in _vSkillProfiles)
                        {
                            if (skill.iId > 0)
                            {
                                vTempGuruSkill.Add(new GuruSkillItem
                                {
                                    iId = skill.iId,
                                    sSkillName = skill.sName,
                                    lTagIndex = (long)Math.Pow(2, n++)
                                });
                                // Lets the show report name each card's skill by id.
                                _dictSkill[skill.iId] = skill.sName;
                            }
                        }

                        // The bound collections are replaced on the UI thread, because this
                        // callback does not run there.
                        DispatcherHelper.InvokeOnUIAsync(() =>
                        {
                            vOrderSkillOptionItems = vTempGuruSkill;
                            // A count of 2 means the default entry plus exactly one skill, whose
                            // levels are loaded through SelectSkill; otherwise the level list
                            // holds only the default entry.
                            if (vOrderSkillOptionItems.Count == 2)
                            {
                                SelectSkill(vOrderSkillOptionItems[1].iId);
                            }
                            else
                            {
                                ObservableCollection<SkillLevelItem> vTempSkillLevel = new ObservableCollection<SkillLevelItem>();
                                vTempSkillLevel.Add(new SkillLevelItem
                                {
                                    bDefault = true,
                                    lTagIndex = MAX_ITEM_INDEX,
                                    sLevelName = "全部"
                                });
                                // The old collection is emptied before the new one replaces it.
                                vOrderSkillLevelItems.Clear();
                                vOrderSkillLevelItems = vTempSkillLevel;
                                iSkillLevelSelect = MAX_ITEM_INDEX;
                            }
                            // Assigning the values to themselves re-runs the setters, so the check
                            // flags match the new collections; the flag loop runs even when Set
                            // sees no change.
                            iSkillLevelSelect = iSkillLevelSelect;
                            iSkillSelect = iSkillSelect;
                        });
                    }

                    /// process guru items
                    if (rsp.vMaster.Count > 0 & bShowNextPage)
                        _iShowPage++;

                    // For a non-empty next-page reply, _iShowPage has already advanced before this
                    // UI work runs, so a chained request asks for the following page.
                    DispatcherHelper.InvokeOnUIAsync(() => {
                        try {
                            // A full refresh clears the cards and the uid set and stops the
                            // animation and audio; a next page appends.
                            if (!bShowNextPage)
                            {
                                vGuruCardItems.Clear();
                                _dictGurnCardUidItem.Clear();
                                //clear film
                                stopTimer();
                                AudioPlayerInterface.Instance().stop();
                            }

                            foreach (var item in rsp.vMaster)
                            {
                                // Uids already shown are skipped; iIndex is the card's 1-based
                                // position.
                                if (!_dictGurnCardUidItem.ContainsKey(item.lMasterUid))
                                {
                                    vGuruCardItems.Add(new GuruCardItem
                                    {
                                        iIndex = vGuruCardItems.Count + 1,
                                        data = item
                                    });
                                    _dictGurnCardUidItem[item.lMasterUid] = item.lMasterUid;

                                    // A show report is sent for each newly added card; the skill
                                    // name comes from _dictSkill, or else the default entry's
                                    // text.
                                    ReportProxy.WelritoEvent( string.Format("View/Peiwan/pc_DashenList/Show&uid={0}&time={1}&Dashen_uid={2}&Dashen_Nickname={3}&Index={4}&Skill={5}&Level={6}&OrdersCount={7}&Price={8}&GameId={9}&TagId={10}",
                                        !CenterInfo.Instance.UserInfo.bLogined ? "unlogin" : CenterInfo.Instance.UserId(false).lUid.ToString(),
                                        DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"), item.lMasterUid, item.sNick,
                                         vGuruCardItems.Count, _dictSkill.ContainsKey(item.iSkillId) ? _dictSkill[item.iSkillId] : "全部"
                                        , item.sSkillLevel, item.iOrderCount, item.iPrice, _iGameId, _sGameTag));
                                }
                            }

                            // Keeps paging with the same filters until 20 cards or an empty page.
                            // With 8 per page, pages 0, 1 and 2 give 8, 16 and 24 cards, and the
                            // chain stops.
                            if (rsp.vMaster.Count > 0 && vGuruCardItems.Count < 20)
                                getGuruListData(false, true, iSorterType, iSorterAcs, iSkillId, vSkillLevel, iGender, vPrice);

                            // Recomputed after every chunk, so it becomes false as soon as one
                            // card exists.
                            bIsEmptyList = (vGuruCardItems.Count == 0);
                        }
                        catch
                        {

                        }
                    });
                }
                catch (Exception e)
                {
                    // Exceptions from parsing or option building are logged; those inside the card
                    // update are swallowed there.
                    Logging.Impl.Exception($" 异常：{e.Message}");
                }
            };

            // Joins the filter lists with commas for the log line, each value followed by a comma.
            string strtemp = "";
            foreach (var str in tReq.tFilter.vSkillLevel)
                strtemp += str + ",";

            string strPrice = "";
            foreach (var item in tReq.tFilter.vPrice)
                strPrice += item + ",";

            string strLog = $"RecMasterListReq tId.lUid={tReq.tId.lUid}, vSkillLevel=[{strtemp}],iSkillId={tReq.tFilter.iSkillId},iGameId={tReq.tFilter.iGameId},sListTagId={tReq.tFilter.sListTagId},iGender={tReq.tFilter.iGender},vPrice=[{strPrice}],iPage={tReq.iPage},iSorter={tReq.tSorter.iSorter},iAsc={tReq.tSorter.iAsc}";
            Logging.Impl.Info(strLog);
            // Sends the request; the reply arrives later in ActOnCall.
            NetImpl.Req(req);
        }

        /// <summary>
        /// Refetches the current filters, or the next page, on a pool thread. A full refresh is
        /// throttled and does not rebuild skill options.
        /// </summary>
        public void UpdateGuruList(bool bNextPage = false)
        {
            ThreadPool.QueueUserWorkItem((obj) =>
            {
                if (!bNextPage)
                {
                    // Bursts of full refreshes collapse into the one that is sleeping, and it
                    // reads the selection after waking, so the latest filters apply.
                    if (_bWait)
                    {
                        return;
                    }
                    //avoid frequently req
                    if (DateTime.Now.Ticks - (long)_lastGetTick < TimeSpan.FromSeconds(1.5).Ticks)
                    {
                        // It sleeps the full 1.5 s rather than the remainder. For example, a call
                        // 0.4 s after the last request sends about 1.9 s after it.
                        _bWait = true;
                        Thread.Sleep(1500);
                    }
                    // A full refresh restarts paging at page 0.
                    _iShowPage = 0;
                }

                // The sort bits are read from the field here, while the other filters are read on
                // the UI thread below.
                int iSorterType = (_iSorterSelect == MAX_ITEM_INDEX) ? 0 : 1;
                int iSorterAcs = (_iSorterSelect & 0x1) == 1 ? 1 : 0;
                int iSkillId = 0;
                List<string> vLevel = null;
                int iGender = 2;
                List<int> vPrice = null;
                // The selection belongs to the UI thread; it is read there.
                DispatcherHelper.InvokeOnUI(() =>
                {
                    // The values are used right after this call, so they are read with InvokeOnUI
                    // rather than the async variant used elsewhere in the class.
                    iSkillId = getSelectSkill();
                    vLevel = getSelectSkillLevel();
                    iGender = getSelectGender();
                    vPrice = getSelectPrice();
                });
                // bIsFirstGet is false, so the skill and level options stay as they are.
                getGuruListData(false, bNextPage, iSorterType, iSorterAcs, iSkillId, vLevel, iGender, vPrice);
                // Recorded after sending, and also for next-page calls, which skip the throttle
                // but still move the window.
                _lastGetTick = (ulong)DateTime.Now.Ticks;
                _bWait = false;
            });
        }

        /// <summary>
        /// Rebuilds the level options for a skill and resets the level selection. Repeating the
        /// last id does nothing, and id 0 leaves only the default level.
        /// </summary>
        public void SelectSkill(int iSkillId)
        {
            if (_iSkillid == iSkillId)
            {
                return;
            }

            _iSkillid = iSkillId;

            ObservableCollection<SkillLevelItem> vSkillLevels = new ObservableCollection<SkillLevelItem>();
            vSkillLevels.Add(new SkillLevelItem
            {
                bDefault = true,
                lTagIndex = MAX_ITEM_INDEX,
                sLevelName = "全部"
            });
            if (iSkillId != 0)
            {
                foreach (var item in _vSkillProfiles)
                {
                    if (item.iId == iSkillId)
                    {
                        long level = 0;
                        // Example: "a,b,,c" gives three levels tagged 1, 2 and 4, because empty
                        // pieces are dropped and do not use a bit.
                        foreach (var levelItem in item.sLevel.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            vSkillLevels.Add(new SkillLevelItem
                            {
                                bDefault = false,
                                lTagIndex = (long)Math.Pow(2, level++),
                                sLevelName = levelItem
                            });
                        }
                        // The list is replaced only when a profile with this id exists; otherwise
                        // the previous levels stay.
                        vOrderSkillLevelItems.Clear();
                        vOrderSkillLevelItems = vSkillLevels;
                    }
                }
            }
            else
            {
                // Skill 0 stands for the default entry, which has no levels of its own.
                vOrderSkillLevelItems.Clear();
                vOrderSkillLevelItems = vSkillLevels;
            }
            // The setter checks only the default level of the new list.
            iSkillLevelSelect = MAX_ITEM_INDEX;
        }

        /// <summary>
        /// play audio index =0-11
        /// </summary>
        public int iPlayAudioIndex
        {
            get
            {
                return _iPlayAudioIndex;
            }
            set
            {
                Set("iPlayAudioIndex", ref _iPlayAudioIndex, value);
            }
        }

        /// <summary>
        /// Elapsed runs on a pool thread, since no SynchronizingObject is set. Integer division
        /// wraps the frame: 11 becomes 12, 12/12 = 1 &gt; 0, so it is set back to 0, and the frames
        /// cycle 0 to 11.
        /// </summary>
        void _timeUpdate(object sender, ElapsedEventArgs e)
        {
            if (++iPlayAudioIndex / _iMaxIndex > 0)
            {
                iPlayAudioIndex = 0;
            }
        }

        /// <summary>
        /// The timer is created and its handler attached only on the first call; later calls just
        /// change the owner context and start it again. At 38 ms per frame, one 12-frame cycle
        /// takes about 456 ms.
        /// </summary>
        public void startTimer(long lContext = 0xffffffff)
        {
            if (_audioPlayerTimer == null)
            {
                _audioPlayerTimer = new System.Timers.Timer();
                _audioPlayerTimer.Interval = 38;
                _audioPlayerTimer.Elapsed += new ElapsedEventHandler(_timeUpdate);
            }
            // The latest caller becomes the owner, and stopTimer compares against this value.
            _lTimerContext = lContext;
            _audioPlayerTimer.Start();
        }

        /// <summary>
        /// Stops when the caller's context matches the one passed at start, or when either is the
        /// default context. The frame index goes back to 0 so the animation rests on its first
        /// frame.
        /// </summary>
        public void stopTimer(long lContext = 0xffffffff)
        {
            // Example: after startTimer(7), stopTimer(8) does nothing, while stopTimer(7) or
            // stopTimer() stops it. Reset and full refreshes use the default context, so they stop
            // it whatever the owner.
            if (_lTimerContext == lContext || _lTimerContext == 0xffffffff || lContext == 0xffffffff)
            {
                if (_audioPlayerTimer != null)
                {
                    _audioPlayerTimer.Stop();
                    iPlayAudioIndex = 0;
                }
            }
        }
    }
}
