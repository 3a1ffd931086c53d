/*
 * Backs a WPF list of recommended accompanying players, called masters here, with filter and sort
 * panels, using MVVM Light bindings and a single shared instance. Each filter panel keeps its
 * choice as a bitmask: option items carry power-of-two tags, and the tag MAX_ITEM_INDEX marks the
 * "all" option. GetOrderOptionData starts a first fetch, and later changes from AddSmallCheckItem
 * or from scrolling to the bottom go through updateGuruList into getGuruListData. That method
 * turns the masks into a RecMasterListReq and applies each response on the UI thread, where it
 * rebuilds the skill options and appends de-duplicated cards. A System.Timers.Timer separately
 * steps iPlayAudioIndex, which the list refresh and reset stop.
 */
extern alias order;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdReport;
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using AccompanyOrderOptionReq = order::ZENTERIX.AccompanyOrderOptionReq;
using AccompanyOrderOptionRsp = order::ZENTERIX.AccompanyOrderOptionRsp;
using MasterFilter = order::ZENTERIX.MasterFilter;
using MasterSorter = order::ZENTERIX.MasterSorter;
using RecMasterListReq = order::ZENTERIX.RecMasterListReq;
using RecMasterListRsp = order::ZENTERIX.RecMasterListRsp;
using AccompanySkillProfile = order::ZENTERIX.AccompanySkillProfile;

namespace Zenterix.JiaoYouOrder.ViewModel
{
    /// <summary>
    /// One instance is shared through Instance(); the constructor is private, so filter masks,
    /// paging state and card collections live for the whole session.
    /// </summary>
    class GuruListVM : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Equals 2^24. It is the tag of every "all" item and the starting value of every selection
        /// mask. Real option tags are 1, 2, 4 and so on, so they never share a bit with it.
        /// </summary>
        public static long MAX_ITEM_INDEX { get;}= 16777216;

        /// <summary>
        /// Skill profiles from the most recent response. SelectSkill reads each profile's
        /// comma-separated level names from here.
        /// </summary>
        private List<AccompanySkillProfile> _vSkillProfiles = null;

        private bool _bSkillNameVisible = true;
        public bool bSkillNameVisible
        {
            set { Set(() => bSkillNameVisible, ref _bSkillNameVisible, value);}
            get { return _bSkillNameVisible; }
        }

        private ObservableCollection<SorterItem> _vSorterItems = new ObservableCollection<SorterItem>(); 
        public ObservableCollection<SorterItem> vSorterItems 
        {
            set { Set(() => vSorterItems, ref _vSorterItems, value); }
            get { return _vSorterItems; }
        }

        /// <summary>
        /// With the default mask of MAX_ITEM_INDEX, getGuruListData is sent sorter type 0. A mask
        /// of 1 sends type 1 with ascending 1, and a mask of 2 sends type 1 with ascending 0.
        /// </summary>
        private long _iSorterSelect = MAX_ITEM_INDEX;
        public long iSorterSelect 
        {
            set 
            {
                Set(() => iSorterSelect, ref _iSorterSelect, value);
                foreach (var it in vSorterItems)
                {
                    // An item is checked when all of its tag bits are in the mask. For mask 5 the
                    // items tagged 1 and 4 are checked. The "all" item is checked only when its
                    // own bit is present, because 5 & 2^24 is 0.
                    if ((it.lTagIndex & value) == it.lTagIndex)
                    {
                        it.bIsCheck = true;
                    }
                    else
                    {
                        it.bIsCheck = false;
                    }
                }
            }
            get { return _iSorterSelect; }
        }
        
        private ScrollViewer _gurnListScrollViewer;

        private ObservableCollection<SmallCheckItem> _vSmallCheckItems = new ObservableCollection<SmallCheckItem>();
        public ObservableCollection<SmallCheckItem> vSmallCheckItems
        {
            set { Set(() => vSmallCheckItems, ref _vSmallCheckItems, value); }
            get { return _vSmallCheckItems; }
        }


        private ObservableCollection<GuruCardItem> _vGuruCardItems = new ObservableCollection<GuruCardItem>();
        public ObservableCollection<GuruCardItem> vGuruCardItems
        {
            set { Set(() => vGuruCardItems, ref _vGuruCardItems, value); }
            get { return _vGuruCardItems; }
        }

        /// <summary>
        /// Assigning the viewer hooks its ScrollChanged event to the paging handler. Removing the
        /// handler first means that assigning the same viewer again still leaves one subscription.
        /// </summary>
        public ScrollViewer gurnListScrollViewer
        {
            set 
            {
                _gurnListScrollViewer = value;
                _gurnListScrollViewer.ScrollChanged -= ScrollViewer_ScrollChanged;
                _gurnListScrollViewer.ScrollChanged += ScrollViewer_ScrollChanged;
            }
            get 
            {
                return _gurnListScrollViewer;
            }
        }

        private bool _bIsEmptryList = true;
        public bool bIsEmptryList 
        {
            set { Set(() => bIsEmptryList, ref _bIsEmptryList, value); }
            get { return _bIsEmptryList; }
        }

        private bool _bShowDetailCheck = true;
        public bool bShowDetailCheck
        {
            set { Set(() => bShowDetailCheck, ref _bShowDetailCheck, value); }
            get { return _bShowDetailCheck; }
        }

        private ObservableCollection<PriceItem> _vPrices = new ObservableCollection<PriceItem>();
        public ObservableCollection<PriceItem> vPrices
        {
            set { Set(() => vPrices, ref _vPrices, value); }
            get { return _vPrices; }
        }

        private long _iPriceSelect = MAX_ITEM_INDEX;
        /// <summary>
        /// Unlike the other masks, this setter updates the items' check flags before it stores the
        /// value. The checking rule is the same bit test.
        /// </summary>
        public long iPriceSelect 
        {
            set
            {
                foreach (var it in vPrices)
                {
                    if ((it.lTagIndex & value) == it.lTagIndex)
                    {
                        it.bIsCheck = true;
                    }
                    else
                    {
                        it.bIsCheck = false;
                    }
                }
                Set(() => iPriceSelect, ref _iPriceSelect, value);
            }
            get { return _iPriceSelect; }
        }

        private ObservableCollection<GuruSkillItem> _vOrderSkillOptionItems = new ObservableCollection<GuruSkillItem>();
        public ObservableCollection<GuruSkillItem> vOrderSkillOptionItems 
        {
            set { Set(() => vOrderSkillOptionItems, ref _vOrderSkillOptionItems, value); }
            get { return _vOrderSkillOptionItems; }
        }

        private long _iSkillSelect = MAX_ITEM_INDEX;
        public long iSkillSelect 
        {
            set
            {
                Set(() => iSkillSelect, ref _iSkillSelect, value);
                foreach (var it in vOrderSkillOptionItems)
                {
                    if ((it.lTagIndex & value) == it.lTagIndex)
                    {
                        it.bIsCheck = true;
                    }
                    else
                    {
                        it.bIsCheck = false;
                    }
                }
            }
            get { return _iSkillSelect; }
        }

        private ObservableCollection<SkillLevelItem> _vOrderSkillLevelItems = new ObservableCollection<SkillLevelItem>();
        public ObservableCollection<SkillLevelItem> vOrderSkillLevelItems 
        {
            set { Set(() => vOrderSkillLevelItems, ref _vOrderSkillLevelItems, value); }
            get { return _vOrderSkillLevelItems; }
        }

        private long _iSkillLevelSelect = MAX_ITEM_INDEX;
        public long iSkillLevelSelect 
        {
            set
            {
                Set(() => iSkillLevelSelect, ref _iSkillLevelSelect, value);
                foreach (var it in vOrderSkillLevelItems)
                {
                    if ((it.lTagIndex & value) == it.lTagIndex)
                    {
                        it.bIsCheck = true;
                    }
                    else
                    {
                        it.bIsCheck = false;
                    }
                }
            }
            get { return _iSkillLevelSelect; }
        }
        private ObservableCollection<GenderItem> _vGenderItems = new ObservableCollection<GenderItem>();
        public ObservableCollection<GenderItem> vGenderItems 
        {
            set { Set(() => vGenderItems, ref _vGenderItems, value); }
            get { return _vGenderItems; }
        }

        private long _iGenderItemSelect = MAX_ITEM_INDEX;
        public long iGenderItemSelect 
        {
            set
            {
                Set(() => iGenderItemSelect, ref _iGenderItemSelect, value);
                foreach (var it in vGenderItems)
                {
                    if ((it.lTagIndex & value) == it.lTagIndex)
                    {
                        it.bIsCheck = true;
                    }
                    else
                    {
                        it.bIsCheck = false;
                    }
                }
            }
            get { return _iGenderItemSelect; }
        }
        /// <summary>
        /// Skill id sent when no single skill is chosen. getGuruListData sets it from the first
        /// response and uses it whenever the skill filter resolves to 0.
        /// </summary>
        public int iCurrentSkillId { get; set; }
        private int _gameid = 0;
        private string _gametag = "";
        /// <summary>
        /// Last page index confirmed by a paged response. Non-paged fetches reset it to 0, and a
        /// next-page request asks for iShowPage + 1.
        /// </summary>
        private int iShowPage { get; set; }
        public int gameid 
        {
            get { return _gameid; }
        }
        public string gametag 
        {
            get { return _gametag; }
        }

        private int _iskillid = 0;
        /// <summary>
        /// Maps skill id to skill name for the report events sent with each shown card. Ids missing
        /// from it are reported as the "all" label.
        /// </summary>
        private Dictionary<long, string> vSkill = new Dictionary<long, string>();
        /// <summary>
        /// Builds the fixed price, sorter and gender options. Skill and level options start empty
        /// and are filled from server responses.
        /// </summary>
        private GuruListVM()
        {
            ObservableCollection<PriceItem> tempP = new ObservableCollection<PriceItem>();
            tempP.Add(new PriceItem() { lTagIndex = MAX_ITEM_INDEX, sPricesText = "不限", bDefault = true, iValue = 0 });
            for (uint i = 1; i <= 6; ++i)
            {
                // Tags follow 2^(i-1) and values follow i*5*100. For i = 3 this gives tag 4, label
                // "15币" and value 1500, which getSelectPrice sends.
                tempP.Add(new PriceItem() { lTagIndex = (long)Math.Pow(2, i - 1), sPricesText = string.Format("{0}币", i * 5), iValue = (i * 5) * 100});
            }
            // sorter item
            ObservableCollection<SorterItem> tempS = new ObservableCollection<SorterItem>();
            tempS.Add(new SorterItem()
            {
                lTagIndex = MAX_ITEM_INDEX,
                sSorterText = "智能排序",
                bDefault = true
            });

            // Sorter tags are read as bits in GetOrderOptionData and updateGuruList. Bit 1 means
            // ascending, and any value other than MAX_ITEM_INDEX turns on price sorting.
            tempS.Add(new SorterItem()
            {
                lTagIndex = 1,
                sSorterText = "价格升序",
                bDefault = false,
                iValue = 1
            });

            tempS.Add(new SorterItem()
            {
                lTagIndex = 2,
                sSorterText = "价格降序",
                bDefault = false,
                iValue = 0
            });

            // gender item
            ObservableCollection<GenderItem> tempG = new ObservableCollection<GenderItem>();
            // getSelectGender sends the iValue of the one item whose tag equals the mask exactly.
            // A value of 2 is the fallback when none matches.
            tempG.Add(new GenderItem()
            {
                lTagIndex = MAX_ITEM_INDEX,
                sGenderText = "全部",
                bDefault = true,
                iValue = 2
            });

            tempG.Add(new GenderItem()
            {
                lTagIndex = 1,
                sGenderText = "男",
                bDefault = false,
                iValue = 1
            });

            tempG.Add(new GenderItem()
            {
                lTagIndex = 2,
                sGenderText = "女",
                bDefault = false,
                iValue = 0
            });

            _vPrices = tempP;
            _vSorterItems = tempS;
            _vGenderItems = tempG;
        }

        static private GuruListVM _instance = null;
        /// <summary>
        /// The instance is created on the first call and returned on every later call.
        /// </summary>
        static public GuruListVM Instance()
        {
            return _instance ?? (_instance = new GuruListVM());
        }

        public void reset()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                bIsEmptryList = true;
                stopTimer();
                AudioPlayerInterface.Instance().stop();
                // Setting -1 makes the next SelectSkill call rebuild the level list for any id,
                // including 0, because the id comparison there will differ.
                _iskillid = -1;
                iSkillSelect = MAX_ITEM_INDEX;
                iSkillLevelSelect = MAX_ITEM_INDEX;
                iGenderItemSelect = MAX_ITEM_INDEX;
                iSorterSelect = MAX_ITEM_INDEX;
                iPriceSelect = MAX_ITEM_INDEX;
                vOrderSkillOptionItems.Clear();
                vOrderSkillLevelItems.Clear();
            });
        }

        /// <summary>
        /// A change of game id or tag clears all filters first. The first fetch then uses
        /// bIsFirstGet = true, so its response rebuilds the skill and level options.
        /// </summary>
        public void GetOrderOptionData(int gameid, string tag)
        {
            if (gameid != _gameid || tag != _gametag)
            {
                reset();
            }
            _gameid = gameid;
            _gametag = tag;
            
            
            bSkillNameVisible = false;
            iShowPage = 0;
            // Price sorting is on for any sorter mask other than MAX_ITEM_INDEX, and bit 1 selects
            // ascending order. Mask 2, for example, sends sorter 1 with ascending 0.
            int sorterType = (int)(_iSorterSelect == MAX_ITEM_INDEX ? 0 : 1);
            int acs = (_iSorterSelect & 1) == 1 ? 1 : 0;
            int sSkillId = getSelectSkill();
            getGuruListData(true, false, sorterType,acs,sSkillId,getSelectSkillLevel(),getSelectGender(),getSelectPrice());

            //发送日志
            CommImpl.Impl.PostMessage(new ReportEvent { sEventKey =
                    string.Format(@"View/Peiwan/pc_DashenList/pageView&uid={0}&time={1}&GameId={2}&TagId={3}",global::MsgBus.CenterInfo.Instance().bLogined?global::MsgBus.CenterInfo.Instance().UserId().lUid.ToString():"unlogin",DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),_gameid,_gametag)
            });
        }
        /// <summary>
        /// Rebuilds the level options for a skill only when the id differs from the last one
        /// handled. Repeated calls with the same id leave the levels and the level mask alone.
        /// </summary>
        public void SelectSkill(int iSkillId)
        {
            if (_iskillid != iSkillId)
            {
                _iskillid = iSkillId;
                var vSchools = new ObservableCollection<SkillLevelItem>();
                vSchools.Add(new SkillLevelItem()
                {
                    bDefault = true,
                    lTagIndex = MAX_ITEM_INDEX,
                    sLevelName = "全部"
                });

                // Id 0 means no specific skill, so only the "all" level is offered. For a non-zero
                // id, a profile with that id supplies the levels. When no profile matches, the old
                // level list stays, but the mask is still reset below.
                if (iSkillId != 0)
                {
                    foreach(var ty in _vSkillProfiles)
                    {
                        if (ty.iId == iSkillId)
                        {
                            long index = 0;
                            // Empty entries are dropped before tags are given out. For "A,,B", A
                            // gets tag 1 and B gets tag 2, with no gap.
                            foreach(var tager in ty.sLevel.Split(new char[]{ ','},StringSplitOptions.RemoveEmptyEntries))
                            {
                                vSchools.Add(new SkillLevelItem()
                                {
                                    bDefault = false,
                                    lTagIndex = (long)Math.Pow(2, index++),
                                    sLevelName = tager
                                });
                            }
                            this.vOrderSkillLevelItems.Clear();
                            // A new collection instance is assigned, so bindings receive a
                            // property change for vOrderSkillLevelItems and do not have to track
                            // item changes.
                            this.vOrderSkillLevelItems = vSchools;
                        }
                    }
                }
                else
                {
                    this.vOrderSkillLevelItems.Clear();
                    this.vOrderSkillLevelItems = vSchools;
                }
                // Back to "all", because the old level bits refer to tags from the previous
                // skill's list.
                iSkillLevelSelect = MAX_ITEM_INDEX;
            }
        }
        /// <summary>
        /// True only when gameid equals the id that this method picks for the current environment
        /// through IsTestEnviroment.
        /// </summary>
        bool _isAccompanyGameId(int gameid)
        {
            int realGameid = NetImpl.Impl.IsTestEnviroment() ? 4111 : 5367;
            return gameid == realGameid;
        }
        /// <summary>
        /// Fetches the order-option skill list and builds the skill options from it. The "all" item
        /// comes first, then one item per profile with tags 1, 2, 4 in response order.
        /// </summary>
        void _reqOrderOptionData(int gameid, string tag)
        {
            AccompanyOrderOptionReq reqData = new AccompanyOrderOptionReq()
            {
                tId = global::MsgBus.CenterInfo.Instance().UserId()
            };
            TafReq reqOrderOption = new TafReq()
            {
                Pack = Wup.WupHelper.MakeupPacket<AccompanyOrderOptionReq>(reqData, "accompanyui", "getAccompanyOrderOption"),
                act3 = (obj, objCallBack, iRetCode) => 
                {
                    // A non-zero return code is logged, and the callback then goes on to attempt
                    // to parse the packet.
                    if (iRetCode != 0)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("拉取派单面板技能失败：错误码 {0}", iRetCode), false));
                    }
                    AccompanyOrderOptionRsp rsp = null;
                    try
                    {
                        rsp = Wup.WupHelper.PacketToResp<AccompanyOrderOptionRsp>(obj);
                        if (obj != null && rsp.vSkill.Count > 0)
                        {
                            _vSkillProfiles = rsp.vSkill;
                            ObservableCollection<GuruSkillItem> temp = new ObservableCollection<GuruSkillItem>();
                            temp.Add(new GuruSkillItem()
                            {
                                iId = 0,
                                sSkillName = "全部",
                                lTagIndex = MAX_ITEM_INDEX,
                                bDefault = true
                            });
                            long index = 0;
                            foreach (var skill in _vSkillProfiles)
                            {
                                temp.Add(new GuruSkillItem()
                                {
                                    iId = skill.iId,
                                    sSkillName = skill.sName,
                                    lTagIndex = (long)Math.Pow(2, index++)
                                });
                            }
                            // The collection is replaced on the UI thread. When at least one real
                            // skill exists, the first one is preselected so its levels are loaded.
                            DispatcherHelper.CheckBeginInvokeOnUI(() => 
                            {
                                vOrderSkillOptionItems = temp;
                                if (vOrderSkillOptionItems.Count > 1)
                                {
                                    SelectSkill(vOrderSkillOptionItems[1].iId);
                                }
                            });
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            };

            NetImpl.Impl.NetRequest(reqOrderOption);
        }

        /// <summary>
        /// Returns the names of the levels whose tags are in the level mask. With mask 5, the
        /// levels tagged 1 and 4 are returned. The list is empty for MAX_ITEM_INDEX and for a mask
        /// of 0.
        /// </summary>
        List<string> getSelectSkillLevel()
        {
            List<string> list = new List<string>();
            if (_iSkillLevelSelect != MAX_ITEM_INDEX)
            {
                foreach (var v in vOrderSkillLevelItems)
                {
                    if ((v.lTagIndex & _iSkillLevelSelect) == v.lTagIndex)
                    {
                        list.Add(v.sLevelName);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Builds the price values in the same way as the level names. Mask 3 gives [500, 1000],
        /// and "all" gives an empty list.
        /// </summary>
        List<int> getSelectPrice()
        {
            List<int> list = new List<int>();
            if (_iPriceSelect != MAX_ITEM_INDEX)
            {
                foreach (var v in vPrices)
                {
                    if ((v.lTagIndex & _iPriceSelect) == v.lTagIndex)
                    {
                        list.Add((int)v.iValue);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Needs an exact tag match, so a mask that combines several skill bits resolves to 0.
        /// getGuruListData then falls back to iCurrentSkillId.
        /// </summary>
        int getSelectSkill()
        {
            int skillId = 0;
            if (_iSkillSelect != MAX_ITEM_INDEX)
            {
                foreach (var v in vOrderSkillOptionItems)
                {
                    if (v.lTagIndex == _iSkillSelect)
                    {
                        skillId = v.iId;
                        break;
                    }
                }
            }
            return skillId;
        }

        int getSelectGender()
        {
            // Default used when the mask is "all", 0, or both genders (1|2 = 3), since none of
            // these equals any single item's tag.
            int gender = 2;
            foreach (var v in vGenderItems)
            {
                if (v.lTagIndex == _iGenderItemSelect)
                {
                    gender = v.iValue;
                    break;
                }
            }
            return gender;
        }
        
        /// <summary>
        /// Runs on a thread-pool thread. A next-page request skips the throttling and keeps
        /// iShowPage, while a refresh starts again from page 0.
        /// </summary>
        public void updateGuruList(bool bNextPage = false)
        {
            ThreadPool.QueueUserWorkItem(obj => {
                if (!bNextPage)
                {
                    // _lastGet starts at 0, so the first refresh sees a very large span and does
                    // not wait. Within 1.5 s of the previous fetch, the request is dropped when
                    // bWait is set and otherwise delayed by 1.5 s.
                    var span = new TimeSpan(DateTime.Now.Ticks - _lastGet);
                    if (span < TimeSpan.FromSeconds(1.5))
                    {
                        if (bWait)
                        {
                            return;
                        }
                        Thread.Sleep(1500);
                    }
                }
                if (!bNextPage)
                {
                    iShowPage = 0;
                }
                int sorterType = (int)(_iSorterSelect == MAX_ITEM_INDEX ? 0 : 1);
                int acs = (_iSorterSelect & 1) == 1 ? 1 : 0;
                int sSkillId = 0;
                List<string> vLevel = null;
                int iGender = 2;
                List<int> vPrice = null;
                Action readSelect = () =>
                {
                    sSkillId = getSelectSkill();
                    vLevel = getSelectSkillLevel();
                    iGender = getSelectGender();
                    vPrice = getSelectPrice();
                };
                // The selection getters enumerate UI-bound collections, so they run synchronously
                // on the UI dispatcher when one is available.
                if (DispatcherHelper.UIDispatcher != null)
                    DispatcherHelper.UIDispatcher.Invoke(readSelect);
                else
                    readSelect();
                getGuruListData(false, bNextPage, sorterType,acs,sSkillId,vLevel,iGender,vPrice);
                // Recorded after getGuruListData returns, which is where the 1.5 s throttle above
                // measures from.
                _lastGet = DateTime.Now.Ticks;
                bWait = false;
            });
        }
        /// <summary>
        /// Holds the master uids already shown as cards, so repeated entries across pages are
        /// skipped. A non-paged response clears it together with the cards.
        /// </summary>
        Dictionary<long, long> vGurnCardUidItem = new Dictionary<long,long>();
        long _lastGet = 0;
        bool bWait = false;
        /// <summary>
        /// Sends one RecMasterListReq and handles its reply. bIsFirstGet rebuilds the skill
        /// options, and bShowNextPage appends cards instead of replacing them. Empty or null lists
        /// are sent as empty lists.
        /// </summary>
        public  void getGuruListData(bool bIsFirstGet = true, bool bShowNextPage= false, int iSorterType = 0, int iSorterAcs=0, int iSkillId = 0, List<string> vSkillLevel = null, int iGender = 2, List<int> vPrice = null)
        {
            RecMasterListReq tReq = new RecMasterListReq();
            tReq.tId = global::MsgBus.CenterInfo.Instance().UserId();
            tReq.tFilter = new MasterFilter();
            tReq.tFilter.vSkillLevel = (vSkillLevel == null ? new List<string>() : vSkillLevel);
            // A skill id of 0 means no single skill is chosen, so the id kept from the first
            // response is sent in its place.
            tReq.tFilter.iSkillId = iSkillId == 0 ? iCurrentSkillId : iSkillId;
            tReq.tFilter.iGameId = _gameid;
            tReq.tFilter.sListTagId = _gametag;
            tReq.tFilter.iGender = iGender;
            tReq.tFilter.vPrice = vPrice == null ? new List<int>() : vPrice;
            // A refresh always asks for page 0. A paged request asks for the page after the last
            // one that returned masters.
            tReq.iPage = bShowNextPage ? (iShowPage + 1) : 0;
            tReq.tSorter = new MasterSorter();
            tReq.tSorter.iSorter = iSorterType;
            tReq.tSorter.iAsc = iSorterAcs;

            // Joins the levels and prices into comma-separated text for the request log. Each
            // value is followed by a comma, so the result for prices 500 and 1000 is "500,1000,".
            string source = "";
            foreach (var it in tReq.tFilter.vSkillLevel)
            {
                source += it + ",";
            }
            string tester = "";
            foreach (var it in tReq.tFilter.vPrice)
            {
                tester += it.ToString() + ",";
            }

            CommImpl.Impl.PostMessage(new TafLog(string.Format("RecMasterListReq " +
                "tId.lUid={0}, " +
                "vSkillLevel=[{1}]," +
                "iSkillId={2}," +
                "iGameId={3}," +
                "sListTagId={4}," +
                "iGender={5}," +
                "vPrice=[{6}]," +
                "iPage={7}," +
                "iSorter={8}," +
                "iAsc={9}",
                tReq.tId.lUid, source,
                tReq.tFilter.iSkillId, tReq.tFilter.iGameId, tReq.tFilter.sListTagId, tReq.tFilter.iGender, tester, tReq.iPage,
                tReq.tSorter.iSorter, tReq.tSorter.iAsc), false));
            TafReq reqOrderOption = new TafReq()
            {
                Pack = Wup.WupHelper.MakeupPacket<RecMasterListReq>(tReq, "accompanyui", "getRecMasterList")
            };
            reqOrderOption.act3 += (Wup.UniPacket packet, object objExtren, int iRet) =>
            {
                try
                {
                    // A null packet or a non-zero return code is logged with the uid, and the
                    // response is then ignored.
                    if (packet == null || iRet != 0)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("获取推荐大神信息失败,lUid={0},iRet={1}", tReq.tId.lUid, iRet), true));
                        return;
                    }

                    RecMasterListRsp rsp = Wup.WupHelper.PacketToResp<RecMasterListRsp>(packet);
                    if (rsp != null)
                    {
                        // Only the first fetch for a game replaces the skill options.
                        // iCurrentSkillId is reset to 0 when more than one skill exists, since no
                        // single default applies.
                        if (bIsFirstGet)
                        {
                            if (rsp.vSkill.Count > 1)
                            {
                                bSkillNameVisible = true;
                                iCurrentSkillId = 0;
                            }
                            else
                            {
                                // This takes vSkill[0] when the count is 1, and 0 when the skill
                                // list is empty.
                                iCurrentSkillId = rsp.vSkill.Count > 0 ? rsp.vSkill[0].iId : 0;
                                bSkillNameVisible = false;
                            }
                            vSkill.Clear();
                            _vSkillProfiles = rsp.vSkill;
                            ObservableCollection<GuruSkillItem> temp = new ObservableCollection<GuruSkillItem>();
                            temp.Add(new GuruSkillItem()
                            {
                                iId = 0,
                                sSkillName = "全部",
                                lTagIndex = MAX_ITEM_INDEX,
                                bDefault = true
                            });
                            long index = 0;
                            foreach (var skill in _vSkillProfiles)
                            {
                                // Profiles with ids of 0 or below get no option item and no name
                                // entry. Tags are counted only across the kept skills, so they
                                // stay 1, 2, 4 without gaps.
                                if (skill.iId > 0)
                                {
                                    temp.Add(new GuruSkillItem()
                                    {
                                        iId = skill.iId,
                                        sSkillName = skill.sName,
                                        lTagIndex = (long)Math.Pow(2, index++)
                                    });
                                    vSkill[(long)skill.iId] = skill.sName;
                                }
                            }
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                vOrderSkillOptionItems = temp;
                                // A count of 2 means exactly one real skill besides "all", which
                                // is selected at once. Any other count resets the levels to "all"
                                // only.
                                if (vOrderSkillOptionItems.Count == 2)
                                {
                                    SelectSkill(vOrderSkillOptionItems[1].iId);
                                }
                                else
                                {
                                    var vSchools = new ObservableCollection<SkillLevelItem>();
                                    vSchools.Add(new SkillLevelItem()
                                    {
                                        bDefault = true,
                                        lTagIndex = MAX_ITEM_INDEX,
                                        sLevelName = "全部"
                                    });
                                    this.vOrderSkillLevelItems.Clear();
                                    this.vOrderSkillLevelItems = vSchools;

                                    iSkillLevelSelect = MAX_ITEM_INDEX;
                                }
                                // These assign each mask to itself so the setter loops run again
                                // and mark the newly built items checked or unchecked to match the
                                // current masks.
                                iSkillLevelSelect = iSkillLevelSelect;
                                iSkillSelect = iSkillSelect;
                            });
                        }

                        // The page counter moves forward only when a paged request returned
                        // masters. An empty page leaves it in place, so the next scroll asks for
                        // the same page again.
                        if (rsp.vMaster.Count > 0 & bShowNextPage)
                        {
                            iShowPage++;
                        }

                        DispatcherHelper.CheckBeginInvokeOnUI(() => 
                        {                            
                            // A refresh replaces the list. It clears the cards and the uid set and
                            // stops the audio timer and playback before new cards are added.
                            if (!bShowNextPage)
                            {
                                vGuruCardItems.Clear();
                                vGurnCardUidItem.Clear();
                                stopTimer();
                                AudioPlayerInterface.Instance().stop();
                            }
                            foreach (var it in rsp.vMaster)
                            {
                                // Masters already shown are skipped. iIndex is 1-based and follows
                                // the position in the list, so the first new card after 8 existing
                                // ones gets 9.
                                if (!vGurnCardUidItem.ContainsKey(it.lMasterUid))
                                {
                                    vGuruCardItems.Add(new GuruCardItem()
                                    {
                                        iIndex = vGuruCardItems.Count + 1,
                                        data = it,
                                    });
                                    vGurnCardUidItem[it.lMasterUid] = it.lMasterUid;

                                    //发送日志
                                    CommImpl.Impl.PostMessage(new ReportEvent { sEventKey =
                                        string.Format(@"View/Peiwan/pc_DashenList/Show&uid={0}&time={1}&Dashen_uid={2}&Dashen_Nickname={3}&Index={4}&Skill={5}&Level={6}&OrdersCount={7}&Price={8}&GameId={9}&TagId={10}",global::MsgBus.CenterInfo.Instance().bLogined?global::MsgBus.CenterInfo.Instance().UserId().lUid.ToString():"unlogin",DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),it.lMasterUid,it.sNick,vGuruCardItems.Count,vSkill.ContainsKey(it.iSkillId)? vSkill[it.iSkillId]:"全部",it.sSkillLevel,it.iOrderCount,it.iPrice,_gameid,_gametag)
                                    });
                                }
                            }
                            // Keeps fetching the next page with the same filters while pages
                            // return masters and fewer than 20 cards are shown. For example, pages
                            // of 8 new masters lead to requests after 8 and 16 cards, and the
                            // chain stops at 24.
                            if (rsp.vMaster.Count > 0 && vGuruCardItems.Count < 20)
                            {
                                getGuruListData(false, true, iSorterType, iSorterAcs, iSkillId, vSkillLevel, iGender, vPrice);
                            }
                            // The empty flag follows the card count after the merge, so a refresh
                            // that returns nothing shows the empty state.
                            bIsEmptryList = (vGuruCardItems.Count > 0 ? false : true);
                        });
                    }
                    else
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("获取推荐大神信息失败,数据解析不了,lUid={0},iRet={1}", tReq.tId.lUid, iRet), true));
                    }
                }
                catch (Exception e)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format(" 异常：{0}", e.Message), true));
                    Console.WriteLine(e.Message);
                }
            };
            NetImpl.Impl.NetRequest(reqOrderOption);
        }

        
        /// <summary>
        /// Turns one option on or off in the mask for the given panel type. The list is refreshed
        /// afterwards, in both cases.
        /// </summary>
        public void AddSmallCheckItem(SmallCheckItemType type, long lTagIndex, bool bAdd = true)
        {
            switch (type)
            {
                case SmallCheckItemType.GenderType:
                    // An "all" tag leaves the mask unchanged, although the list is still
                    // refreshed. When bAdd is false, the tag's bit is cleared: with mask 6,
                    // removing tag 2 gives 4. Removing the last bit leaves 0, which the getters
                    // treat like "all".
                    if (lTagIndex != MAX_ITEM_INDEX)
                    {
                        // Adding a bit clears any "all" bit already present, so the selection
                        // holds only the chosen option bits.
                        iGenderItemSelect = bAdd ? ((iGenderItemSelect & ~MAX_ITEM_INDEX) | lTagIndex) : (iGenderItemSelect & (~lTagIndex));
                    }
                    break;
                case SmallCheckItemType.PriceType:
                    if (lTagIndex != MAX_ITEM_INDEX)
                    {
                        iPriceSelect = bAdd ? ((iPriceSelect & ~MAX_ITEM_INDEX) | lTagIndex) : (iPriceSelect & (~lTagIndex));
                    }
                    break;
                case SmallCheckItemType.SkillLevelType:
                    if (lTagIndex != MAX_ITEM_INDEX)
                    {
                        iSkillLevelSelect = bAdd ? ((iSkillLevelSelect & ~MAX_ITEM_INDEX) | lTagIndex) : (iSkillLevelSelect & (~lTagIndex));
                    }
                    break;
                case SmallCheckItemType.SkillType:
                    if (lTagIndex != MAX_ITEM_INDEX)
                    {
                        iSkillSelect = bAdd ? ((iSkillSelect & ~MAX_ITEM_INDEX) | lTagIndex) : (iSkillSelect & (~lTagIndex));
                    }
                    break;
            }
            updateGuruList();
        }

        


        /// <summary>
        /// Frame index stepped by the audio timer. stopTimer puts it back to 0.
        /// </summary>
        int _iPlayAudioIndex = 1;
        public int iPlayAudioIndex 
        {
            set { Set(() => iPlayAudioIndex, ref _iPlayAudioIndex, value); }
            get { return _iPlayAudioIndex; }
        }

        /// <summary>
        /// The frame index wraps when it reaches this value, so it runs through 0 to 11.
        /// </summary>
        const int _iMaxIndex = 12;

        private void _timeUpdate(object sender, ElapsedEventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                var t = iPlayAudioIndex + 1;
                iPlayAudioIndex = t;
                // The new value is assigned before the check, so a value of 12 is raised to
                // bindings and then replaced by 0 straight away.
                if (t / _iMaxIndex > 0)
                {
                    iPlayAudioIndex = 0;
                }
            });
		}

        long _lTimerContext = 0;
        System.Timers.Timer _audioPlayerTimer;
        /// <summary>
        /// The timer is created and hooked once and reused on later calls. Each call stores the
        /// caller's context, which stopTimer compares against, and starts the 38 ms ticks.
        /// </summary>
        public void startTimer(long lContext = 0xFFFFFFFF)
        {
            if (_audioPlayerTimer == null)
            {
                _audioPlayerTimer = new System.Timers.Timer();
                _audioPlayerTimer.Interval = 38;
                _audioPlayerTimer.Elapsed += new ElapsedEventHandler(_timeUpdate);
            }
            _lTimerContext = lContext;
            _audioPlayerTimer.Start();
        }

        public void stopTimer(long lContext = 0xFFFFFFFF)
        {
            // The timer stops when the contexts match, when it was started with the default
            // context, or when the caller passes the default. startTimer(7) followed by
            // stopTimer(9) keeps it running, while stopTimer() stops it.
            if (_lTimerContext == lContext || _lTimerContext == 0xFFFFFFFF || lContext == 0xFFFFFFFF)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    if (_audioPlayerTimer != null)
                    {
                        _audioPlayerTimer.Stop();
                        iPlayAudioIndex = 0;
                    }
                });
            }
        }

        /// <summary>
        /// Requests the next page when the list view is visible and scrolled exactly to the bottom,
        /// meaning the offset plus the viewport height equals the extent. A viewport height of 0 is
        /// excluded. Exceptions from the check are discarded.
        /// </summary>
        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            try
            {
                if (gurnListScrollViewer != null)
                {

                    if (JiaoYouOrderImpl.GuruListViewInstance().IsVisible &&
                    (gurnListScrollViewer.VerticalOffset + gurnListScrollViewer.ViewportHeight) == gurnListScrollViewer.ExtentHeight &&
                    gurnListScrollViewer.ViewportHeight != 0)
                    {
                        updateGuruList(true);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
