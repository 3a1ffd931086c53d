/*
 * Keeps the state of a paged list of cards for one game id and tag. The list is fetched from the
 * server and then sorted and filtered locally. init fills the fixed price, sorter and gender
 * options. GetOrderOptionData and UpdateGuruList build a request from the current selections
 * through getGuruListData. Its response callback rebuilds the skill and level options on a first
 * fetch and passes the entries to UpdateGuruCarts, which stores them without duplicate uids and
 * makes the view re-read vGuruCardItems. Each selection is a bit mask where MAX_ITEM_INDEX means
 * no filter, and Reset puts every mask back to it.
 */
using ZENTERIX;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Converter;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Windows;

namespace Zenterix.OrderModule.ViewModel
{
    public class GuruListVM : ViewModelBase
    {
        /// <summary>
        /// Shared instance, created on the first read. The constructor is public, so any other
        /// instance keeps its own separate state.
        /// </summary>
        public static GuruListVM Instance { get { return lazy.Value;} }

        /// <summary>
        /// Game id of the current list. GetOrderOptionData compares it with the incoming id to
        /// decide whether to call Reset.
        /// </summary>
        public Int32 _iGameId = 0;

        private static readonly Lazy<GuruListVM> lazy = new Lazy<GuruListVM>(() => new GuruListVM());

        /// <summary>
        /// Sentinel bit (2^24). It is the tag of every default "all" option and the reset value of
        /// every selection mask. Real options get the low bits 1, 2, 4 and so on, so a mask equal
        /// to this selects none of them.
        /// </summary>
        public static long MAX_ITEM_INDEX { get; } = 0x1000000;

        private bool _bSkillNameVisible = true;
        public bool bSkillNameVisible
        {
            get => _bSkillNameVisible;
            set => Set(ref _bSkillNameVisible, value);
        }

        /// <summary>
        /// Zero-based index of the last page loaded. A next-page request asks for this value plus
        /// one.
        /// </summary>
        private Int32 _iShowPage = 0;

        private bool _bIsEmptyList = true;

        public bool bIsEmptyList
        {
            get => _bIsEmptyList;
            set => Set(ref _bIsEmptyList, value);
        }

        /// <summary>
        /// Skill profiles from the last first-fetch response. SelectSkill reads their
        /// comma-separated level strings from here. The field stays null until the first response
        /// arrives.
        /// </summary>
        private List<AccompanySkillProfile> _vSkillProfiles;

        private ObservableCollection<SorterItem> _vSorterItems = new ObservableCollection<SorterItem>();
        public ObservableCollection<SorterItem> vSorterItems
        {
            get => _vSorterItems;
            set => Set(ref _vSorterItems, value);
        }

        /// <summary>
        /// Sorter mask: MAX_ITEM_INDEX for the default order, 1 for ascending price, 2 for
        /// descending price. It is a plain field, so changing it notifies nothing until
        /// InvalidateCuruCarts runs or a new fetch starts.
        /// </summary>
        public long iSorterSelect = MAX_ITEM_INDEX;

        /// <summary>
        /// Backing list in arrival order. Only UpdateGuruCarts changes it, and it does so inside a
        /// UI-thread callback.
        /// </summary>
        private List<GuruCardItem> _vGuruCardItems = new List<GuruCardItem>();

        public ObservableCollection<GuruCardItem> vGuruCardItems
        {
            // Builds a new collection on every read. It sorts first, then filters by gender, then
            // by price, each step working on the list the previous step returned. The backing list
            // itself is never reordered.
            get => new ObservableCollection<GuruCardItem>(FilterWithPrice(FilterWithGender(SortCartItems(_vGuruCardItems))));
        }

        private ObservableCollection<PriceItem> _vPrices = new ObservableCollection<PriceItem>();
        public ObservableCollection<PriceItem> vPrices
        {
            get => _vPrices;
            set => Set(ref _vPrices, value);
        }

        /// <summary>
        /// Price mask: the OR of the tags (1 to 32) of the checked price options, or MAX_ITEM_INDEX
        /// for no price filter.
        /// </summary>
        public long PriceFlags = MAX_ITEM_INDEX;

        /// <summary>
        /// Maps a raw price to its option tag. Key 0 maps to MAX_ITEM_INDEX, and key index*5*100
        /// maps to 1 &lt;&lt; (index-1), so 500 maps to 1 and 3000 maps to 32. init fills it.
        /// </summary>
        private readonly Dictionary<int, long> _priceFlags = new Dictionary<int, long>();

        /// <summary>
        /// Wrap-around bound for iPlayAudioIndex in _timeUpdate.
        /// </summary>
        const int _iMaxIndex = 12;

        private ObservableCollection<GuruSkillItem> _vOrderSkillOptionItems = new ObservableCollection<GuruSkillItem>();

        public ObservableCollection<GuruSkillItem> vOrderSkillOptionItems
        {
            get => _vOrderSkillOptionItems;
            set => Set(ref _vOrderSkillOptionItems, value);
        }

        private Int64 _iSkillSelect = MAX_ITEM_INDEX;
        public Int64 iSkillSelect { 
            get => _iSkillSelect;
            set
            {
                Set(ref _iSkillSelect, value);
                // Besides storing the mask, marks each skill option checked when all of its tag
                // bits are in the mask. With MAX_ITEM_INDEX only the default entry is checked.
                // With 2 only the option tagged 2 is checked, since 0x1000000 & 2 is 0.
                foreach (GuruSkillItem item in vOrderSkillOptionItems)
                {
                    if ((item.lTagIndex & value) == item.lTagIndex) item.bIsCheck = true;
                    else item.bIsCheck = false;
                }
            }
        }

        private ObservableCollection<SkillLevelItem> _vOrderSkillLevelItems = new ObservableCollection<SkillLevelItem>();

        public ObservableCollection<SkillLevelItem> vOrderSkillLevelItems
        {
            get => _vOrderSkillLevelItems;
            set => Set(ref _vOrderSkillLevelItems, value);
        }

        private Int64 _iSkillLevelSelect = MAX_ITEM_INDEX;
        public Int64 iSkillLevelSelect
        {
            get => _iSkillLevelSelect;
            set
            {
                Set(ref _iSkillLevelSelect, value);
                // Same marking as iSkillSelect, but level tags can be combined: a mask of 5 checks
                // both the level tagged 1 and the level tagged 4.
                foreach (SkillLevelItem item in vOrderSkillLevelItems)
                {
                    if ((item.lTagIndex & value) == item.lTagIndex) item.bIsCheck = true;
                    else item.bIsCheck = false;
                }
            }
        }

        private ObservableCollection<GenderItem> _vGenderItems = new ObservableCollection<GenderItem>();

        public ObservableCollection<GenderItem> vGenderItems
        {
            get => _vGenderItems;
            set => Set(ref _vGenderItems, value);
        }

        /// <summary>
        /// Gender mask: tag 1 stands for iGender 0, tag 2 for iGender 1, and MAX_ITEM_INDEX for all
        /// genders (see FilterWithGender).
        /// </summary>
        public long iGenderSelect = MAX_ITEM_INDEX;

        /// <summary>
        /// Skill id sent when the caller passes 0. A first response sets it to the single skill's
        /// id, or to 0 when several skills are offered.
        /// </summary>
        public int _iCurrentSkillId { get; set; }

        /// <summary>
        /// Last skill passed to SelectSkill. Starting at -1 makes the first call always rebuild the
        /// level list.
        /// </summary>
        private int _iSkillid = -1;
        public string _sGameTag = "";


        /// <summary>
        /// Maps skill id to name. It is rebuilt on each first fetch and used only to name the skill
        /// in the per-card report.
        /// </summary>
        Dictionary<Int64, String> _dictSkill = new Dictionary<long, string>();
        /// <summary>
        /// Master uids already in the backing list. Key and value are the same uid; the dictionary
        /// works as a set that drops repeats across pages.
        /// </summary>
        Dictionary<Int64, Int64> _dictGurnCardUidItem = new Dictionary<Int64, Int64>();


        public GuruListVM()
        {

        }

        /// <summary>
        /// Fills the fixed options and the price lookup table; run it before filtering, because
        /// FilterWithPrice relies on _priceFlags. A second call throws on the duplicate key 0 in
        /// _priceFlags.Add. The exception is logged, and the bound collections keep their previous
        /// values because they are assigned last.
        /// </summary>
        public void init()
        {
            try
            {
                ObservableCollection<PriceItem> vPrices = new ObservableCollection<PriceItem>();
                vPrices.Add(
                    new PriceItem
                    {
                        lTagIndex = GuruListVM.MAX_ITEM_INDEX,
                        sPricesText = "不限",
                        bIsCheck = true
                    }
                    );

                _priceFlags.Add(0, GuruListVM.MAX_ITEM_INDEX);
                // Six price options. For index 3 the label shows 15, the tag is 4 and the table
                // key is 1500, so table keys are 100 times the shown figure.
                for (var index = 1; index <= 6; ++index)
                {
                    vPrices.Add(
                        new PriceItem
                        {
                            lTagIndex = 1 << (index - 1),
                            sPricesText = String.Format("{0}币", index * 5)
                        }
                        );
                    _priceFlags.Add(index * 5 * 100, 1 << (index - 1));
                }

                ObservableCollection<SorterItem> vSorters = new ObservableCollection<SorterItem>();
                vSorters.Add(
                new SorterItem
                {
                    lTagIndex = GuruListVM.MAX_ITEM_INDEX,
                    sSorterText = "智能排序",
                    bIsCheck = true
                });
                // Tags 1 and 2 are the values tested in SortCartItems and in the iAsc calculation.
                vSorters.Add(
                new SorterItem
                {
                    lTagIndex = 1,
                    sSorterText = "价格升序",
                    bIsCheck = false,
                    iValue = 1
                });
                vSorters.Add(
                new SorterItem
                {
                    lTagIndex = 2,
                    sSorterText = "价格降序",
                    bIsCheck = false,
                    iValue = 0
                });

                ObservableCollection<GenderItem> vGender = new ObservableCollection<GenderItem>();
                vGender.Add
                    (
                        new GenderItem
                        {
                            lTagIndex = GuruListVM.MAX_ITEM_INDEX,
                            sGenderText = "全部",
                            bIsCheck = true,
                            iValue = 2
                        }
                    );
                // Tag 2 carries iValue 1 and tag 1 carries iValue 0, matching the iGender + 1 flag
                // used in FilterWithGender.
                vGender.Add
                    (
                        new GenderItem
                        {
                            lTagIndex = 2,
                            sGenderText = "男",
                            bIsCheck = false,
                            iValue = 1
                        }
                    );
                vGender.Add
                    (
                        new GenderItem
                        {
                            lTagIndex = 1,
                            sGenderText = "女",
                            bIsCheck = false,
                            iValue = 0
                        }
                    );

                // These are assigned only after every option is built, so an exception above
                // leaves the bound collections unchanged.
                this.vPrices = vPrices;
                vSorterItems = vSorters;
                vGenderItems = vGender;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void GetOrderOptionData(Int32 gameid, String tag)
        {
            // Switching to a different game id or tag clears every selection first. Repeating the
            // same pair keeps the current filters.
            if (gameid != _iGameId || tag != _sGameTag) Reset();
            _iGameId = gameid;
            _sGameTag = tag;
            // Stays hidden until a response offers more than one skill.
            bSkillNameVisible = false;

            _iShowPage = 0;

            // iSorter is 0 for the default order and 1 for either price order. iAsc is the low bit
            // of the mask: 1 gives 1, 2 gives 0, and MAX_ITEM_INDEX also gives 0.
            Int32 iIndex = iSorterSelect == MAX_ITEM_INDEX ? 0 : 1;

            Int32 iAsc = (iSorterSelect & 1) == 1 ? 1 : 0;

            Int32 iSkillId = getSelectSkill();


            // Always a first fetch of page 0, so the skill options are rebuilt from the response.
            getGuruListData(true, bShowNextPage: false, iSorterType: iIndex, iSorterAcs: iAsc, iSkillId: iSkillId, vSkillLevel: getSelectSkillLevel());

            // Page-view report with the user id, or "unlogin" when not logged in, plus the time,
            // game id and tag.
            WelriTo.ReportEvent($"View/Peiwan/pc_DashenList/pageView&uid={ (!FXService.Instance.bLogined ? "unlogin" : FXService.Instance.lUid.ToString())}&time={DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")}&GameId={_iGameId}&TagId={_sGameTag}");
        }

        public int gameid => _iGameId;

        public string gametag => _sGameTag;//log需要记录 viewmodel内部使用_sGameTag直接赋值

        /// <summary>
        /// Returns the source unchanged for the default order. Otherwise it sorts a copy by
        /// data.iPrice: ascending only when the mask is exactly 1, descending for any other value.
        /// List.Sort is not stable, so items with equal prices may swap places.
        /// </summary>
        private List<GuruCardItem> SortCartItems(List<GuruCardItem> src)
        {
            if (iSorterSelect == MAX_ITEM_INDEX) return src;
            else
            {
                List<GuruCardItem> tmpCartItems = new List<GuruCardItem>(src);
                tmpCartItems.Sort((left, right) =>
                {
                    if (iSorterSelect != 1)
                        return Comparer<Int32>.Default.Compare(right.data.iPrice, left.data.iPrice);
                    else
                        return Comparer<Int32>.Default.Compare(left.data.iPrice, right.data.iPrice);
                });                
                return tmpCartItems;
            }
        }

        private List<GuruCardItem> FilterWithGender(List<GuruCardItem> src)
        {
            // Any mask that contains the MAX_ITEM_INDEX bit means all genders.
            if ((iGenderSelect & MAX_ITEM_INDEX) == MAX_ITEM_INDEX) return src;
            else
            {
                return src.Where(item => {
                    // iGender 0 becomes flag 1 and iGender 1 becomes flag 2, and an item is kept
                    // when its flag bits are in the mask. With mask 2, an item with iGender 1 is
                    // kept and one with iGender 0 is dropped. Mask 3 keeps both.
                    var iGenderFlag = item.data.iGender + 1;
                    return iGenderFlag == (iGenderSelect & iGenderFlag);
                }).ToList();
            }
        }

        private List<GuruCardItem> FilterWithPrice(List<GuruCardItem> src)
        {
            // This check tests for equality, unlike the gender check, so a mask that combines
            // MAX_ITEM_INDEX with other bits still filters.
            if (PriceFlags == MAX_ITEM_INDEX) return src;
            else
            {
                return src.Where(item => {
                    // A price missing from _priceFlags is dropped. Example: mask 12 keeps iPrice
                    // 1500 (tag 4) and 2000 (tag 8). It drops 500 (tag 1) and any price not in the
                    // table, such as 1200.
                    if(_priceFlags.ContainsKey(item.data.iPrice))
                    {
                        long iPriceFlag = _priceFlags[item.data.iPrice];
                        return (iPriceFlag & PriceFlags) == iPriceFlag;
                    }
                    return false;
                }).ToList();
            }
        }

        /// <summary>
        /// Puts every selection back to MAX_ITEM_INDEX and empties the skill and level options. The
        /// setters of iSkillSelect and iSkillLevelSelect run over the old collections before those
        /// are replaced.
        /// </summary>
        void Reset()
        {
            bIsEmptyList = true;
            iSkillSelect = MAX_ITEM_INDEX;
            iSkillLevelSelect = MAX_ITEM_INDEX;
            iGenderSelect = MAX_ITEM_INDEX;
            iSorterSelect = MAX_ITEM_INDEX;
            PriceFlags = MAX_ITEM_INDEX;
            // -1 forces the next SelectSkill call to rebuild the level list, even for skill 0.
            _iSkillid = -1;
            _iCurrentSkillId = 0;

            vOrderSkillOptionItems = new ObservableCollection<GuruSkillItem>();
            vOrderSkillLevelItems = new ObservableCollection<SkillLevelItem>();

            // The default options are found by their display text, so these strings must stay
            // identical to the ones set in init.
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Called without a context, so it stops the timer only if the timer was
                    // started without one (see stopTimer).
                    stopTimer();
                    AudioPlayerInterface.Instance().stop();
                    foreach (var item in vSorterItems)
                    {
                        if (item.sSorterText == "智能排序") item.bIsCheck = true;
                        else item.bIsCheck = false;
                    }

                    foreach (var item in vGenderItems)
                    {
                        if (item.sGenderText == "全部")  item.bIsCheck = true;
                        else item.bIsCheck = false;
                    }

                    foreach (var item in vPrices)
                    {
                        if (item.sPricesText == "不限")  item.bIsCheck = true;
                        else item.bIsCheck = false;
                    }
                }
                catch (Exception e)
                {
                    LogUtils.Error("OrderModule", "GuruListVm reset fail" + e.Message);
                }
            });
        }

        /// <summary>
        /// Single choice: finds the option whose tag equals the mask exactly and returns its iId.
        /// It returns 0 when nothing is selected or no tag matches, and getGuruListData then
        /// replaces 0 with _iCurrentSkillId.
        /// </summary>
        Int32 getSelectSkill()
        {
            Int32 iSelectSkill = 0;
            if (_iSkillSelect != MAX_ITEM_INDEX)
            {
                foreach (GuruSkillItem item in vOrderSkillOptionItems)
                {
                    if (item.lTagIndex == _iSkillSelect)
                    {
                        iSelectSkill = item.iId;
                        break;
                    }
                }
            }
            return iSelectSkill;
        }

        /// <summary>
        /// Multiple choice: returns the names of all levels whose tag bits are in the mask, so mask
        /// 3 gives the levels tagged 1 and 2. The list is empty for MAX_ITEM_INDEX, which means no
        /// level filter.
        /// </summary>
        List<String> getSelectSkillLevel()
        {
            List<String> vSelectedSkillLevel = new List<string>();
            if (_iSkillLevelSelect != MAX_ITEM_INDEX)
            {
                foreach (SkillLevelItem skillLevelItem in vOrderSkillLevelItems)
                {
                    if ((skillLevelItem.lTagIndex & _iSkillLevelSelect) == skillLevelItem.lTagIndex)
                    {
                        vSelectedSkillLevel.Add(skillLevelItem.sLevelName);
                    }
                }
            }
            return vSelectedSkillLevel;
        }


        /// <summary>
        /// Builds and sends one list request; the response is handled later in OnCallRsp.
        /// bIsFirstGet makes the callback rebuild the skill options. bShowNextPage asks for the
        /// page after _iShowPage and appends to the list instead of replacing it.
        /// </summary>
        public void getGuruListData(bool bIsFirstGet = true, bool bShowNextPage = false,
            Int32 iSorterType = 0, Int32 iSorterAcs = 0, Int32 iSkillId = 0,
    List<String> vSkillLevel = null)
        {
            RecMasterListReq tReq = new RecMasterListReq();
            tReq.tId = FXService.Instance.UserId();
            tReq.tFilter = new MasterFilter();
            // A null level list becomes an empty list, so the log loop below can iterate it.
            tReq.tFilter.vSkillLevel = vSkillLevel == null ? new List<String>() : vSkillLevel;
            tReq.tFilter.iSkillId = iSkillId == 0 ? _iCurrentSkillId : iSkillId;
            tReq.tFilter.iGameId = _iGameId;
            tReq.tFilter.sListTagId = _sGameTag;
            // Gender is always sent as 2 and the price list is always empty. Those two selections
            // are applied locally by vGuruCardItems.
            tReq.tFilter.iGender = 2;
            tReq.tFilter.vPrice = new List<Int32>();
            tReq.tSorter = new MasterSorter();
            tReq.tSorter.iSorter = iSorterType;
            tReq.tSorter.iAsc = iSorterAcs;
            if (bShowNextPage) tReq.iPage = _iShowPage + 1;
            else tReq.iPage = 0;

            TafReq req = new TafReq();
            req.reqPack = Wup.WupHelper.MakeupPacket(tReq, "accompanyui", "getRecMasterList");

            req.OnCallRsp = (TafRsp packet) =>
            {
                try
                {
                    // A non-zero iSuccess returns without logging, while a non-zero retCode is
                    // logged before returning.
                    if (packet.iSuccess != 0) return;

                    if (packet.retCode != 0)
                    {
                        LogUtils.Log("OrderModule", string.Format("获取推荐大神信息失败,lUid={0},iSuccess={1}", tReq.tId.lUid, packet.retCode));
                        return;
                    }

                    RecMasterListRsp rsp = Wup.WupHelper.PacketToResp<RecMasterListRsp>(packet.rspPack);
                    if (rsp == null)
                    {
                        LogUtils.Log("OrderModule", $"rsp == null! retCode={packet.retCode}");
                        return;
                    }

                    if (bIsFirstGet)
                    {
                        // An empty vSkill gives skill id 0.
                        if (rsp.vSkill.Count > 1)
                        {
                            // With several skills, skill names are shown and requests that pass
                            // skill id 0 send 0.
                            bSkillNameVisible = true;
                            _iCurrentSkillId = 0;
                        }
                        else
                        {
                            _iCurrentSkillId = rsp.vSkill.Count > 0 ? rsp.vSkill[0].iId : 0;
                            bSkillNameVisible = false;
                        }

                        _dictSkill.Clear();
                        _vSkillProfiles = rsp.vSkill;
                        // The "all" option with the sentinel tag comes first. Each profile with a
                        // positive id then gets tags 1, 2, 4 and so on, in response order;
                        // profiles with id 0 or less are skipped.
                        ObservableCollection<GuruSkillItem> vTempGuruSkill = new ObservableCollection<GuruSkillItem>
                        {
                            new GuruSkillItem
                            {
                                iId = 0,
                                sSkillName = "全部",
                                lTagIndex = GuruListVM.MAX_ITEM_INDEX,
                                bDefault = true
                            }
                        };
                        long iSkillTag = 0;
                        foreach (var item in _vSkillProfiles)
                        {
                            if (item.iId > 0)
                            {
                                vTempGuruSkill.Add(new GuruSkillItem
                                {
                                    iId = item.iId,
                                    sSkillName = item.sName,
                                    lTagIndex = (Int64)Math.Pow(2, iSkillTag++),
                                }) ;
                                _dictSkill[item.iId] = item.sName;
                            }
                        }
                        
                        // The bound option collections are swapped on the UI thread.
                        Helper.InvokeOnUIAsync(() =>
                        {
                            vOrderSkillOptionItems = vTempGuruSkill;
                            // With exactly one real skill, that skill is selected so its levels
                            // are listed. Otherwise the level list holds only the default entry.
                            if (vOrderSkillOptionItems.Count == 2)
                            {
                                SelectSkill(vOrderSkillOptionItems[1].iId);
                            } else
                            {
                                ObservableCollection<SkillLevelItem> vDefaultSkillLevel = new ObservableCollection<SkillLevelItem>();
                                vDefaultSkillLevel.Add(
                                    new SkillLevelItem
                                    {
                                        bDefault = true,
                                        lTagIndex = GuruListVM.MAX_ITEM_INDEX,
                                        sLevelName = "全部"
                                    }
                                    );
                                vOrderSkillLevelItems.Clear();
                                vOrderSkillLevelItems = vDefaultSkillLevel;
                                iSkillLevelSelect = GuruListVM.MAX_ITEM_INDEX;
                            }
                            // These self-assignments rerun the setters, so check marks are applied
                            // again to the newly assigned option collections.
                            iSkillLevelSelect = iSkillLevelSelect;
                            iSkillSelect = iSkillSelect;
                        });
                    }

                    // The page counter grows only on a next-page request that returned entries, so
                    // an empty page is requested again next time.
                    if (rsp.vMaster.Count > 0 & bShowNextPage) _iShowPage++;

                    // Runs for first and later fetches alike.
                    UpdateGuruCarts(bShowNextPage, rsp.vMaster);
                }
                catch (Exception e)
                {
                    LogUtils.Error("OrderModule", $" 异常：{e.Message}");
                    return;
                }
            };

            // Joins the values with a trailing comma: levels A and B give "A,B,". vPrice is always
            // empty here, so the price part logs as [].
            string sSkillLevel = "";
            foreach (var skillLevel in tReq.tFilter.vSkillLevel)
            {
                sSkillLevel = sSkillLevel + skillLevel + ",";
            }
            string sPriceStr = "";
            foreach (var price in tReq.tFilter.vPrice)
            {
                sPriceStr = sPriceStr + price.ToString() + ",";
            }
            string tempLogStr = string.Format("ZENTERIX.RecMasterListReq tId.lUid={0}, vSkillLevel=[{1}],iSkillId={2},iGameId={3},sListTagId={4},iGender={5},vPrice=[{6}],iPage={7},iSorter={8},iAsc={9}",
                 tReq.tId.lUid, sSkillLevel, tReq.tFilter.iSkillId, tReq.tFilter.iGameId, tReq.tFilter.sListTagId, tReq.tFilter.iGender, sPriceStr, tReq.iPage, tReq.tSorter.iSorter, tReq.tSorter.iAsc);

            LogUtils.Log("OrderModule", tempLogStr);

            // Sent last, after the callback is attached and the request is logged.
            NetService.Instance.Req(req);
        }

        /// <summary>
        /// Tells the bindings to re-read vGuruCardItems, then reads it again to set bIsEmptyList.
        /// The empty flag therefore follows the filtered list, not the backing list.
        /// </summary>
        public void InvalidateCuruCarts()
        {
            //必须先执行
            RaisePropertyChanged("vGuruCardItems");
          
            bIsEmptyList = (vGuruCardItems.Count <= 0);
        }

        private void UpdateGuruCarts(bool bShowNextPage, List<MasterListItem> masters)
        {
            // 更新listview数据
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // A fresh page 0 replaces the list and clears the uid set, and playback and
                    // its timer are stopped along with it.
                    if (!bShowNextPage)
                    {
                        _vGuruCardItems.Clear();
                        _dictGurnCardUidItem.Clear();
                        stopTimer();
                        AudioPlayerInterface.Instance().stop();
                    }

                    foreach (MasterListItem masterInfo in masters)
                    {

                        // Entries whose uid is already in the list are skipped, including repeats
                        // within one response.
                        if (!_dictGurnCardUidItem.ContainsKey(masterInfo.lMasterUid))
                        {
                            string sAvatarRaw = masterInfo.sAvatarUrl;
                            // The response item's sAvatarUrl is overwritten with the converted
                            // value, using a packaged default image as fallback. The card itself
                            // keeps the raw URL.
                            masterInfo.sAvatarUrl = StringToImageV3Async.GetImageJson(sAvatarRaw, "pack://application:,,,/Zenterix.OrderModule;Component/Resources/default_avatar.png");

                            // Takes the first decoration's icon, or null when the list is null or
                            // empty or its first icon is empty.
                            string sDecorationUrlRaw = masterInfo.vDecorations != null && masterInfo.vDecorations.Count > 0 && !String.IsNullOrEmpty(masterInfo.vDecorations[0].sIconUrl) ?
                                masterInfo.vDecorations[0].sIconUrl : null;

                            // iIndex is the 1-based position in arrival order, and the report
                            // below sends the same number.
                            GuruCardItem cardItem = new GuruCardItem
                            {
                                iIndex = _vGuruCardItems.Count + 1,
                                data = masterInfo,
                                sDecorationUrl = StringToImageV3Async.GetImageJson(sDecorationUrlRaw),
                                sAvatarUrl = sAvatarRaw
                            };
                            _vGuruCardItems.Add(cardItem);
                            _dictGurnCardUidItem[masterInfo.lMasterUid] = masterInfo.lMasterUid;

                            // Per-card show report. The skill name comes from _dictSkill, with the
                            // "all" label used when the id is unknown.
                            WelriTo.ReportEvent($"View/Peiwan/pc_DashenList/Show&uid={ (!FXService.Instance.bLogined ? "unlogin" : FXService.Instance.lUid.ToString())}&time={DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")}&Dashen_uid={masterInfo.lMasterUid}&Dashen_Nickname={masterInfo.sNick}&Index={_vGuruCardItems.Count}&Skill={(_dictSkill.ContainsKey(masterInfo.iSkillId) ? _dictSkill[masterInfo.iSkillId] : "全部")}&Level={masterInfo.sSkillLevel}&OrdersCount={masterInfo.iOrderCount}&Price={masterInfo.iPrice}&GameId={_iGameId}&TagId={_sGameTag}");
                        }
                    }
                    // Refreshes the view once after the whole batch, not once per card.
                    InvalidateCuruCarts();
                }
                catch (Exception e)
                {
                    LogHelper.LogError(e.Message);
                    return;
                }
            });
        }

        /// <summary>
        /// Refetches with the current selections without rebuilding the skill options. Pass true to
        /// load the next page and append it.
        /// </summary>
        public void UpdateGuruList(bool bNextPage = false)
        {
            Int32 iIndex = iSorterSelect == MAX_ITEM_INDEX ? 0 : 1;

            Int32 iAsc = (iSorterSelect & 1) == 1 ? 1 : 0;

            Int32 iSkillId = getSelectSkill();

            getGuruListData(false, bNextPage, iSorterType: iIndex, iSorterAcs:iAsc, iSkillId:iSkillId, vSkillLevel: getSelectSkillLevel());
        }

        /// <summary>
        /// Rebuilds the level options for one skill from the comma-separated sLevel of its profile.
        /// Id 0 gives only the default entry.
        /// </summary>
        public void SelectSkill(int iSkillId)
        {
            // Selecting the same skill again keeps both the level list and the level selection.
            if (_iSkillid == iSkillId) return;
            _iSkillid = iSkillId;
            ObservableCollection<SkillLevelItem> vSkillLevelItems = new ObservableCollection<SkillLevelItem>();
            vSkillLevelItems.Add(
                new SkillLevelItem
                {
                    bDefault = true,
                    lTagIndex = GuruListVM.MAX_ITEM_INDEX,
                    sLevelName = "全部"
                });

            if (iSkillId != 0)
            {
                // If no profile has this id, the current level list stays as it is, and only the
                // selection below is reset.
                foreach (var item in _vSkillProfiles)
                {
                    if (item.iId == iSkillId)
                    {
                        long iSkillTag = 0;
                        // Empty entries are removed, so "A,,B," gives level A with tag 1 and level
                        // B with tag 2.
                        var list = item.sLevel.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var level in list)
                        {
                            vSkillLevelItems.Add(
                                new SkillLevelItem
                                {
                                    bDefault = false,
                                    lTagIndex = (Int64)Math.Pow(2, iSkillTag++),
                                    sLevelName = level
                                });
                        }
                        vOrderSkillLevelItems.Clear();
                        vOrderSkillLevelItems = vSkillLevelItems;
                    }
                }
            }
            else
            {
                vOrderSkillLevelItems.Clear();
                vOrderSkillLevelItems = vSkillLevelItems;
            }
            
            // Runs in every branch: it clears the level selection and re-marks only the default
            // entry.
            iSkillLevelSelect = GuruListVM.MAX_ITEM_INDEX;
        }

        /// <summary>
        /// Animation step. It starts at 1, and stopTimer sets it to 0.
        /// </summary>
        int _iPlayAudioIndex = 0x1;
        public int iPlayAudioIndex
        {
            get => _iPlayAudioIndex;
            set => Set(ref _iPlayAudioIndex, value);
        }

        /// <summary>
        /// Counts up to 11, then wraps to 0 when the value reaches 12 (12 / 12 = 1). With no
        /// SynchronizingObject set, System.Timers.Timer raises Elapsed on a thread-pool thread, so
        /// the property changes come from that thread.
        /// </summary>
        private void _timeUpdate(System.Object sender, ElapsedEventArgs e)
        {
            ++iPlayAudioIndex;
            if (iPlayAudioIndex / _iMaxIndex > 0) iPlayAudioIndex = 0;
        }

        private Timer _audioPlayerTimer;
        long _lTimerContext;

        /// <summary>
        /// Creates the timer and subscribes the handler only once, so repeated calls add no extra
        /// handlers. Each call replaces the stored context and starts ticks every 38 ms.
        /// </summary>
        public void startTimer(long lContext = 0xFFFFFFFF)
        {
            if (_audioPlayerTimer == null)
            {
                _audioPlayerTimer = new Timer();
                // Hook up the Elapsed event for the timer.
                _audioPlayerTimer.Interval = 38;
                _audioPlayerTimer.Elapsed += _timeUpdate;
            }

            _lTimerContext = lContext;
            _audioPlayerTimer.Start();
        }

        /// <summary>
        /// Stops only when the context matches the one given to startTimer, or when startTimer used
        /// the default. After startTimer(5), stopTimer(5) stops the timer, but stopTimer(7) and
        /// stopTimer() do not. The stored context is left unchanged.
        /// </summary>
        public void stopTimer(long lContext = 0xFFFFFFFF)
        {
            if (_lTimerContext == lContext || _lTimerContext == 0xFFFFFFFF)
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
