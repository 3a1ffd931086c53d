/*
 * Drives the game category page: it requests all category and game data once, keeps a master list
 * of games plus a parallel list of display copies, and narrows what the view shows by category and
 * by search text. Data flows from SetData to ReqClassAsync, then to the reply handler, then to
 * InitAllList, which builds the master list and, on the UI thread, fills placeholders and applies
 * the filter. vAllLivingItem and vGameItems share positions, and _vCatagoryIndex maps each visible
 * position to one of them, so AdjustGameIcons loads icons only for on-screen rows. Hiding the page
 * clears the display list; showing it rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BelvaTra;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Controls;
using Zenterix.ClassPage.Model;
using Zenterix.ClassPage.Tools;
using VelreNex.SolvoVo;
using ZENTERIX;
using Wup;
using Wup.Jce;
using VirtualizingWrapPanel = BelvaTra.UI.Controls.VirtualizingWrapPanel;

namespace Zenterix.ClassPage.ViewModel
{
    public class ClassVM : ViewModelBase
    {
        /// <summary>
        /// Page control that reports visible index ranges and receives EnterCategory calls;
        /// IsVisibleChanged calls it without a null check, so it must be set before the page
        /// becomes visible.
        /// </summary>
        public EntryLayout ClassCtrl;

        public bool IsUiShow = false;

        internal static ClassVM Instance => lazeVM.Value;

        public ObservableCollection<CategoryItem> vCategory
        {
            get { return _vCategory; }
            set
            {
                Set(() => vCategory, ref _vCategory, value);
            }
        }

        public bool bShowPageCtrl
        {
            get { return _bShowPageCtrl; }
            set
            {
                Set(() => bShowPageCtrl, ref _bShowPageCtrl, value);
            }
        }

        public double ListHeight
        {
            get { return _ListHeight; }
            set { Set(() => ListHeight, ref _ListHeight, value); }
        }

        public ICollectionView GameCollectionView
        { get; set; }

        public ObservableCollection<GameItem> vGameItems
        {
            get { return _vGameItems; }
            set
            {
                Set(() => vGameItems, ref _vGameItems, value);
            }
        }

        public String sSelectedMark
        {
            get { return _sSelectedMark; }
            set { _sSelectedMark = value; RaisePropertyChanged("sSelectedMark"); }
        }

        /// <summary>
        /// Id of the selected category; selectCatagory shows only items whose category list
        /// contains it.
        /// </summary>
        public Int32 iCategoryId
        { get; set; }

        MsgBusImpl m_bus = new MsgBusImpl();
        public Action ActScrollToHome { get; set; }


        private ObservableCollection<CategoryItem> _vCategory = new ObservableCollection<CategoryItem>();
        private List<GameItem> vAllLivingItem;
        /// <summary>
        /// Maximum number of master items IncreaseList appends per call.
        /// </summary>
        public int iOnePageShowCount = 10;
        public int iOneRowShowCount = 10;

        private ObservableCollection<GameItem> _vGameItems = new ObservableCollection<GameItem>();
        string _sSelectedMark = "";

        /// <summary>
        /// Positions in vGameItems that pass the current filter, in display order. selectCatagory
        /// and SearchListFilter replace the list object rather than reuse it, so a reference taken
        /// from vCatagoryIndex goes stale after either call.
        /// </summary>
        private List<int> _vCatagoryIndex = new List<int>();
        public List<int> vCatagoryIndex { get { return _vCatagoryIndex; } }
        
        /// <summary>
        /// The default collection view over vGameItems is fetched asynchronously on the UI thread,
        /// so GameCollectionView can still be null right after construction; the message bus is
        /// registered immediately.
        /// </summary>
        public ClassVM()
        {
            Helper.InvokeOnUIAsync(() =>
            {
                GameCollectionView = CollectionViewSource.GetDefaultView(vGameItems);
            });

            MsgService.Register(m_bus);
        }

        /// <summary>
        /// Handles a page-entry config. If it holds an EnterClass entry keyed by that type's full
        /// name, the named class is selected and category data is requested, which does nothing
        /// once categories are loaded. The list then scrolls to the top. Without the key nothing
        /// happens, and any failure is swallowed.
        /// </summary>
        public void SetData(Dictionary<string, object> cfg)
        {
            try
            {
                if (cfg.ContainsKey(typeof(EnterClass).ToString()))
                {
                    EnterClass enterClass = WupHelper.JceToResp<EnterClass>(cfg[typeof(EnterClass).ToString()] as JceStruct);
                    if (!String.IsNullOrEmpty(enterClass.sClassName))
                    {
                        HandleNavChangeClass(enterClass.sClassName);
                    }

                    ReqClassAsync();

                    ActScrollToHome?.Invoke();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Selects a category by display name. The literal "全部分类" is turned into "全部", the name
        /// InitAllList looks for in the category list. If categories have not arrived yet, nothing
        /// matches and only sSelectedMark is set; the reply handler in ReqClassAsync looks that
        /// name up later. A match stores the id and rebuilds the lists through InitAllList.
        /// </summary>
        void HandleNavChangeClass(String className)
        {
            try
            {
                if (className == "全部分类") className = "全部";
                sSelectedMark = className;
                ObservableCollection<CategoryItem> items = new ObservableCollection<CategoryItem>(vCategory);
                foreach (CategoryItem item in items)
                {
                    if (item.sCategoryName == className)
                    {
                        iCategoryId = item.iCategoryId;
                        InitAllList();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Sends one getAllCategoryGameV2 request carrying the user id, unless the running flag is
        /// set or categories are already loaded. The reply is handled in the callback, and this
        /// method returns without waiting for it.
        /// </summary>
        public void ReqClassAsync()
        {
            if (bRunning == true)
                return;

            bRunning = true;

            if (vCategory != null)
            {
                if (vCategory.Count > 0)
                    return;
            }
            GetAllCategoryGameReq req = new GetAllCategoryGameReq();
            req.tId = FXService.Instance.UserId(false);
            TafReq tRqst = new TafReq();
            tRqst.reqPack = WupHelper.MakeupPacket<GetAllCategoryGameReq>(req, "wupui", "getAllCategoryGameV2");
            tRqst.OnCallRsp += new Action<TafRsp>((TafRsp obj) =>
            {
                try
                {
                    // A nonzero iSuccess or a missing packet means the reply is ignored and the
                    // page keeps its current state.
                    if (obj.iSuccess != 0 || obj.rspPack == null)
                    {
                        return;
                    }

                    GetAllCategoryGameV2Rsp rsp = WupHelper.PacketToResp<GetAllCategoryGameV2Rsp>(obj.rspPack);

                    if (rsp == null || rsp.vCategory == null)
                    {
                        return;
                    }

                    // Stored before the loop below. The loop edits this same response object's
                    // game lists, so InitAllList later reads the filtered lists.
                    categoryGameRsp = rsp;

                    bool find = false;
                    Dictionary<int, GameFixInfo> mpFixedGameInfo = categoryGameRsp.tAllInfo.mpFixedGameInfo;
                    ObservableCollection<CategoryItem> vInfo = new ObservableCollection<CategoryItem>();
                    // For each category, the loop records its name and id, selects it when the
                    // name equals sSelectedMark, and drops games that have no entry in
                    // mpFixedGameInfo. Null entries are skipped, and a failure in one category
                    // leaves the others untouched.
                    foreach (CategoryInfoV2 item in rsp.vCategory)
                    {
                        try
                        {
                            if (item == null) continue;
                            CategoryItem vItem = new CategoryItem();
                            vItem.sCategoryName = item.sCategoryName;
                            vItem.iCategoryId = item.iCategoryId;
                            vInfo.Add(vItem);

                            if (item.sCategoryName == sSelectedMark)
                            {
                                iCategoryId = item.iCategoryId;
                                find = true;

                            }

                            List<GameChangeInfoV2> temp = new List<GameChangeInfoV2>();
                            foreach (GameChangeInfoV2 game in item.vCategoryGameList)
                            {
                                if (mpFixedGameInfo.ContainsKey(game.iGameId))
                                {
                                    temp.Add(game);
                                }
                            }
                            item.vCategoryGameList = temp;
                        }
                        catch (Exception)
                        {

                        }
                    }

                    vCategory = vInfo;
                    // When no name matched, the first category in the reply becomes the selection;
                    // an empty reply list makes this throw, and the surrounding catch absorbs it.
                    if (!find)
                    {
                        iCategoryId = categoryGameRsp.vCategory[0].iCategoryId;
                        sSelectedMark = categoryGameRsp.vCategory[0].sCategoryName;
                    }

                    InitAllList();
                }
                catch (Exception)
                {

                }
            });
            NetService.Instance.Req(tRqst);

            bRunning = false;
        }

        /// <summary>
        /// Appends the next page of master items as display copies. Example: with 25 master items
        /// and 20 shown, Math.Min(10, 5) = 5, so items 20 to 24 are copied. Each copy shares its
        /// master item's category list object, and exceptions are rethrown to the caller.
        /// </summary>
        internal void IncreaseList()
        {
            try
            {
                if (vGameItems.Count == vAllLivingItem.Count)
                {
                    return;
                }
                int increateCount = Math.Min(iOnePageShowCount, vAllLivingItem.Count - vGameItems.Count);
                List<GameItem> tGameItems = vAllLivingItem.GetRange(vGameItems.Count, increateCount);
                if (tGameItems == null)
                {
                    return;
                }
                foreach (GameItem owe in tGameItems)
                {
                    GameItem gameItem = new GameItem();
                    gameItem.iGameId = owe.iGameId;
                    gameItem.sGameName = owe.sGameName;
                    gameItem.oFileGameIcon = owe.oFileGameIcon;
                    gameItem.iCategory = owe.iCategory;
                    vGameItems.Add(gameItem);
                }
                // bShowPageCtrl is true only when the master list is empty.
                bShowPageCtrl = vAllLivingItem.Count > 0 ? false : true;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Fills vGameItems with one placeholder per master item, in the same order, so position i
        /// in both lists names the same game. It returns without change when the master list is
        /// missing or the counts already match. Otherwise it appends to whatever is present, and
        /// both callers clear vGameItems before this point. Placeholders start with empty icons, so
        /// images load only through AdjustGameIcons.
        /// </summary>
        public void AdjustListCount()
        {
            try
            {
                if (vAllLivingItem == null)
                {
                    return;
                }
                if (vGameItems.Count == vAllLivingItem.Count)
                {
                    return;
                }
                foreach (GameItem owe in vAllLivingItem)
                {
                    GameItem gameItem = new GameItem();
                    gameItem.iGameId = owe.iGameId;
                    gameItem.sGameName = owe.sGameName;
                    gameItem.oFileGameIcon = ""; //显示空对象，先不加载
                    gameItem.sGameIcon = ""; ;
                    // Assigns the master item's list object, not a copy, so category ids that
                    // InitAllList adds afterwards also show up on this placeholder.
                    gameItem.iCategory = owe.iCategory;
                    vGameItems.Add(gameItem);
                }
                bShowPageCtrl = vAllLivingItem.Count > 0 ? false : true;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Rebuilds the master list from the stored reply. It scrolls to the top first and stops
        /// there if no reply has arrived. Only the category named "全部" supplies the master list:
        /// each of its games becomes a GameItem built from mpFixedGameInfo, and GameCategoryPairs
        /// maps the game id to its position. A second pass then appends every category's id to the
        /// matching master item's iCategory, which is what the category filter tests.
        /// </summary>
        internal void InitAllList()
        {
            ActScrollToHome?.Invoke();

            if (null == categoryGameRsp)
            {
                return;
            }
            List<GameItem> vResult = new List<GameItem>();
            // Recreated on every call; the Add below throws if the same game id appears twice in
            // the "全部" list.
            GameCategoryPairs = new Dictionary<int, int>();
            foreach (CategoryInfoV2 item in categoryGameRsp.vCategory)
            {
                if (item.sCategoryName != "全部")
                    continue;

                int position = 0;
                int index = 0;
                while (position < item.vCategoryGameList.Count)
                {
                    GameChangeInfoV2 gameItem = item.vCategoryGameList[position];
                    Dictionary<int, GameFixInfo> mpFixedGameInfo = this.categoryGameRsp.tAllInfo.mpFixedGameInfo;
                    if (mpFixedGameInfo.ContainsKey(gameItem.iGameId))
                    {
                        GameFixInfo gameFixInfo = mpFixedGameInfo[gameItem.iGameId];
                        GameItem cacheItem = new GameItem();
                        cacheItem.iGameId = gameFixInfo.iGameId;
                        cacheItem.sGameName = gameFixInfo.sGameFullName;
                        cacheItem.sGameIcon = gameFixInfo.sImageUrl;
                        vResult.Add(cacheItem);
                        // After the reply handler's filtering, every game here has fixed info, so
                        // position matches the item's index in vResult, which the second pass
                        // relies on.
                        GameCategoryPairs.Add(gameItem.iGameId, position);
                        _vCatagoryIndex.Add(index++);
                    }
                    position++;
                }
                vAllLivingItem = vResult;
                // On the UI thread, the display list is rebuilt from scratch, the collection view
                // is fetched again and the current category filter is applied.
                Helper.InvokeOnUIAsync(() =>
                {
                    vGameItems.Clear();
                    AdjustListCount();
                    GameCollectionView = CollectionViewSource.GetDefaultView(vGameItems);
                    selectCatagory();

                    GC.Collect();
                });
            }


            // Every game listed in any category must also be in the "全部" list, or the
            // GameCategoryPairs lookup throws. Example: a game at position 3 that is listed in
            // categories 1 and 7 ends with iCategory holding 1 and 7, plus the id of "全部" itself.
            foreach (CategoryInfoV2 cateItem in categoryGameRsp.vCategory)
            {                
                for (int position = 0; position < cateItem.vCategoryGameList.Count; position++)
                {
                    GameChangeInfoV2 gameItem = cateItem.vCategoryGameList[position];
                    Dictionary<int, GameFixInfo> mpFixedGameInfo = this.categoryGameRsp.tAllInfo.mpFixedGameInfo;
                    if (mpFixedGameInfo.ContainsKey(gameItem.iGameId))
                    {
                        vAllLivingItem[GameCategoryPairs[gameItem.iGameId]].iCategory.Add(cateItem.iCategoryId);
                    }
                }
            }


        }
        /// <summary>
        /// Applies the category filter. Each display item's bIsFilter becomes whether its iCategory
        /// contains iCategoryId, passing positions go into a fresh _vCatagoryIndex, and failing
        /// items have their icon cleared. Example: iCategoryId 5 with categories [1,5], [1] and [5]
        /// gives indices [0, 2] and hides item 1. Assigning Filter makes the view evaluate tFilter
        /// again.
        /// </summary>
        public void selectCatagory(bool filter=true )
        {
            _vCatagoryIndex.Clear();
            _vCatagoryIndex = new List<int>();

            for (int i = 0; i < vGameItems.Count; i++)
            {
                bool bSelect = vGameItems[i].iCategory.Contains(iCategoryId);
                vGameItems[i].bIsFilter = bSelect;
                if (bSelect )
                {
                    _vCatagoryIndex.Add(i);
                }
                else
                {
                    vGameItems[i].sGameIcon = "";
                }
            }

            GameCollectionView.Filter = tFilter;
        }

        /// <summary>
        /// Narrows the category filter by name. Null or empty text just reapplies the category
        /// filter. Otherwise, among the positions in vCatagoryIndex, only items whose sGameName
        /// contains the text (case-sensitive, ordinal) stay visible, and _vCatagoryIndex is
        /// replaced with that subset so icon loading follows the narrowed view. Example: category
        /// indices [0, 2, 4] where only item 4 contains the text leave [4].
        /// </summary>
        public void SearchListFilter(String value)
        {
            try
            {
                if (value == "" || value == null)
                {
                    selectCatagory();
                }
                else
                {
                    selectCatagory(false);

                    List<int> TempIndex = new List<int>();

                    for (int j = 0; j < vCatagoryIndex.Count; j++)
                    {
                        if (vGameItems[vCatagoryIndex[j]].sGameName.Contains(value))
                        {
                            TempIndex.Add(vCatagoryIndex[j]);
                            vGameItems[vCatagoryIndex[j]].bIsFilter = true;
                        }
                        else
                        {
                            vGameItems[vCatagoryIndex[j]].bIsFilter = false;
                        }
                    }

                    _vCatagoryIndex = TempIndex;
                }

                if (GameCollectionView != null)
                {
                    GameCollectionView.Filter = tFilter;
                }
            }
            catch (Exception)
            {
            }
        }

        #region Property

        /// <summary>
        /// Virtualization and scrolling values exposed for binding, each raising a change
        /// notification when set. Defaults are a page-unit cache of length 1, pixel scrolling,
        /// recycling, pixel deltas of 16 per line and 48 per wheel step, and item deltas of 1 and
        /// 3.
        /// </summary>
        public VirtualizationCacheLengthUnit CacheUnit
        {
            get { return _cacheUnit; }
            set {
                Set(()=>CacheUnit, ref _cacheUnit, value);           
            }
        }

        public VirtualizationCacheLength CacheLength
        {
            get { return _cacheLength; }
            set { Set(()=>CacheLength, ref _cacheLength, value);}
        }

        public ScrollUnit ScrollUnit
        {
            get { return _scrollUnit; }
            set { Set(() => ScrollUnit, ref _scrollUnit, value); }
        }

        public VirtualizationMode VirtualizationMode
        {
            get { return _virtualizationMode; }
            set { Set(()=>VirtualizationMode, ref _virtualizationMode, value);}
        }

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return _horizontalScrollBarVisibility; }
            set { Set(()=>HorizontalScrollBarVisibility, ref _horizontalScrollBarVisibility, value);}
        }

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get
            {
                return _verticalScrollBarVisibility;
            }
            set
            {
                Set(()=>VerticalScrollBarVisibility,ref _verticalScrollBarVisibility,value);
            }
        }

        public ScrollBarVisibility FullScrVerticalScrollBarVisibility
        {
            get
            {
                return _fullScrVerticalScrollBarVisibility;
            }
            set
            {
                Set(()=> FullScrVerticalScrollBarVisibility, ref _fullScrVerticalScrollBarVisibility, value);
            }
        }

        public bool IsVirtualizing
        {
            get
            {
                return _IsVirtualizing;
            }
            set { Set(()=>IsVirtualizing, ref _IsVirtualizing, value); }
        }

        public bool IsContainerVirtualizable
        {
            get { return _IsContainerVirtualizable; }
            set
            {
                Set(() => IsContainerVirtualizable, ref _IsContainerVirtualizable, value);
            }
        }

        public bool IsVirtualizingWhenGrouping
        {
            get { return _IsVirtualizingWhenGrouping; }
            set
            {
                Set(() => IsVirtualizingWhenGrouping, ref _IsVirtualizingWhenGrouping, value);
            }
        }

        public Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                Set(()=>Orientation, ref _orientation, value);
            }
        }

        public VirtualizingWrapPanel.SpacingMode SpacingMode
        {
            get { return _spacingMode; }
            set
            {
                Set(() => SpacingMode, ref _spacingMode, value);
            }
        }

        public bool StretchItems
        {
            get
            {
                return _stretchItems;
            }
            set
            {
                Set(()=> StretchItems, ref _stretchItems, value);
            }
        }

        public Double ScrollLineDelta
        {
            get { return _scrollLineDelta; }
            set
            {
                Set(()=> ScrollLineDelta, ref _scrollLineDelta, value);
            }
        }

        public Double MouseWheelDelta
        {
            get { return _mouseWheelDelta; }
            set
            {
                Set(()=> MouseWheelDelta, ref _mouseWheelDelta, value);
            }
        }

        public Int32 ScrollLineDeltaItem
        {
            get { return _scrollLineDeltaItem; }
            set
            {
                Set(()=>ScrollLineDeltaItem, ref _scrollLineDeltaItem, value);
            }
        }

        public Int32 MouseWheelDeltaItem
        {
            get { return _mouseWheelDeltaItem; }
            set
            {
                Set(() => MouseWheelDeltaItem, ref _mouseWheelDeltaItem, value);
            }
        }

        #region GameItem点击

        /// <summary>
        /// Command created on first access; its parameter is the clicked item, which is passed on
        /// to GotoLivesFunc.
        /// </summary>
        public DelegateCommand GoLivesCmd
        {
            get
            {
                return _goLivesCmd ?? (_goLivesCmd = new DelegateCommand(r => { GotoLivesFunc(r); })); 
            }
        }
        #endregion

        #region Private Fields

        /// <summary>
        /// View filter: an item is shown only when it is a GameItem with bIsFilter set, and
        /// anything else is hidden.
        /// </summary>
        private Predicate<object> tFilter = new Predicate<object>(x =>
        {
            GameItem tItem = x as GameItem;
            if (tItem != null)
            {
                return tItem.bIsFilter;
            }
            return false;
        });

        private VirtualizationCacheLengthUnit _cacheUnit = VirtualizationCacheLengthUnit.Page;
        private VirtualizationCacheLength _cacheLength = new VirtualizationCacheLength(1);
        private ScrollUnit _scrollUnit = ScrollUnit.Pixel;
        private VirtualizationMode _virtualizationMode = VirtualizationMode.Recycling;
        private ScrollBarVisibility _horizontalScrollBarVisibility = ScrollBarVisibility.Visible;
        private ScrollBarVisibility _verticalScrollBarVisibility = ScrollBarVisibility.Visible;
        private ScrollBarVisibility _fullScrVerticalScrollBarVisibility =ScrollBarVisibility.Visible;
        private bool _IsVirtualizing = true;
        private bool _IsContainerVirtualizable = true;

        private bool _IsVirtualizingWhenGrouping = true;
        private Orientation _orientation = Orientation.Vertical;
        private VirtualizingWrapPanel.SpacingMode _spacingMode;
        private bool _stretchItems = true;
        private Double _scrollLineDelta = 16;
        private Double _mouseWheelDelta = 48;
        private Int32 _scrollLineDeltaItem = 1;
        private Int32 _mouseWheelDeltaItem = 3;
        #endregion   

        #endregion

        #region Method
        static Lazy<ClassVM> lazeVM = new Lazy<ClassVM>(() => { return new ClassVM(); });
        private DelegateCommand _goLivesCmd;
        private Double _ListHeight;

        private bool _bShowPageCtrl;

        /// <summary>
        /// Maps each game id to its position in the "全部" category list, which is also its index in
        /// vAllLivingItem.
        /// </summary>
        private Dictionary<int, int> GameCategoryPairs;
        private bool bRunning = false;
        /// <summary>
        /// Last accepted reply; it stays null until the first successful response, and InitAllList
        /// returns early while it is null.
        /// </summary>
        private ZENTERIX.GetAllCategoryGameV2Rsp categoryGameRsp;

        /// <summary>
        /// Posts an EnterLives message with the clicked game's id and name, then reports a
        /// card-click event with the game id and the current tab name. The report is still sent
        /// when the parameter is not a GameItem, using "-1" as the game id; errors are logged by
        /// message.
        /// </summary>
        void GotoLivesFunc(object cmdParameter)
        {
            try
            {
                GameItem gameItem = cmdParameter as GameItem;
                if (gameItem != null)
                {
                    MsgService.PostMsg(new EnterLives() { iGameId = gameItem.iGameId, sGameName = gameItem.sGameName }, default(MsgBusCrossMode));
                }
                WelriTo.ReportEventWithPropParam("click/game_card", "点击分类卡片", new List<Tuple<string, string>> { new Tuple<string, string>("game_id", gameItem?.iGameId.ToString() ?? "-1"), new Tuple<string, string>("tab_name", sSelectedMark) }, "全部分类", "分类卡片");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        #endregion


      
        /// <summary>
        /// Reacts to the page's visibility. The new value is parsed from its string form, and a
        /// value that does not parse as a boolean counts as hidden. Hiding drops the view and
        /// clears the display list. Showing recreates the view, asks ClassCtrl for the visible
        /// index ranges, rebuilds placeholders, loads icons for those ranges and reapplies the
        /// category filter. A full garbage collection runs in both cases.
        /// </summary>
        internal void IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool v;
                bool.TryParse(e.NewValue.ToString(), out v);
                IsUiShow = v;

                if (v == false)
                {
                    GameCollectionView = null;
                    vGameItems.Clear();
                }
                else
                {
                    if (GameCollectionView == null)
                    {
                        GameCollectionView = CollectionViewSource.GetDefaultView(vGameItems);
                    }

                    int startIndex = 0;
                    int endIndex = 0;
                    int realStartIndex = 0;
                    int realEndIndex = 0;
                    ClassCtrl.GetItemIndex(ref startIndex, ref endIndex, ref realStartIndex, ref realEndIndex);

                    AdjustListCount();
                    AdjustGameIcons(startIndex, endIndex, realStartIndex, realEndIndex);
                    selectCatagory();
                }

                GC.Collect();
            }catch ( Exception err)
            {
                LogHelper.LogError(err.ToString());
            }
        }
        /// <summary>
        /// Forwards a category entry to the page control on the UI thread and returns at once;
        /// nothing happens when ClassCtrl is null.
        /// </summary>
        public void EnterCategory(int categoryId, String categoryName)
        {
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    ClassCtrl?.EnterCategory(categoryId, categoryName);
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        /// <summary>
        /// Guards CollectTimer so that the create check and the elapsed cleanup never interleave.
        /// </summary>
        private Object lockobj = new Object();
        private System.Timers.Timer CollectTimer;
        /// <summary>
        /// Schedules a single GC.Collect one second later. While a timer is pending, further calls
        /// do nothing, so many calls within that second trigger only one collection.
        /// </summary>
        public void OnCollectTimer()
        {
            lock (lockobj)
            {
                if (CollectTimer == null)
                {
                    CollectTimer = new System.Timers.Timer();
                    CollectTimer.Interval = 1000;
                    CollectTimer.Elapsed += OnCollect;
                    CollectTimer.AutoReset = false;
                    CollectTimer.Start();
                }
            }
        }
        /// <summary>
        /// Runs once per timer because AutoReset is false. It detaches and clears the timer so the
        /// next OnCollectTimer call can start a new one, then collects.
        /// </summary>
        private void OnCollect(object sender, EventArgs eventArgs)
        {
            lock (lockobj)
            {
                CollectTimer.Elapsed -= OnCollect;
                CollectTimer.Stop();
                CollectTimer = null;
                GC.Collect();
            }
        }
        /// <summary>
        /// Loads real icons for on-screen items. Each i in the two ranges is a position in the
        /// filtered view, and _vCatagoryIndex[i] turns it into a position shared by vGameItems and
        /// vAllLivingItem. Example: with _vCatagoryIndex [0, 2, 4] and a range of 1 to 2, items 2
        /// and 4 get their URLs. The real range is handled first, then the other; each loop stops
        /// at the first index beyond either list.
        /// </summary>
        public void AdjustGameIcons(int startIndex, int endIndex, int realStartIndex, int realEndIndex)
        {
            if (vAllLivingItem == null)
            {
                return;
            }
            try
            {
                for (int i = realStartIndex; i <= realEndIndex; i++)
                {
                    if (i >= vCatagoryIndex.Count) break;
                    int index = _vCatagoryIndex[i];
                    if (index >= vGameItems.Count)
                    {
                        break;
                    }
                    // The icon is copied only when it differs from the master URL, so rows that
                    // already have it raise no change notification; the same URL is also stored in
                    // oFileGameIcon.
                    if (vGameItems[index].sGameIcon.CompareTo(vAllLivingItem[index].sGameIcon) != 0)
                    {
                        vGameItems[index].sGameIcon = vAllLivingItem[index].sGameIcon;
                        vGameItems[index].oFileGameIcon = vGameItems[index].sGameIcon;
                    }
                }

                for (int i = startIndex; i <= endIndex; i++)
                {
                    if (i >= vCatagoryIndex.Count) break;
                    int index = _vCatagoryIndex[i];
                    if (index >= vGameItems.Count)
                    {
                        break;
                    }
                    if (vGameItems[index].sGameIcon.CompareTo(vAllLivingItem[index].sGameIcon) != 0)
                    {
                        vGameItems[index].sGameIcon = vAllLivingItem[index].sGameIcon;
                        vGameItems[index].oFileGameIcon = vGameItems[index].sGameIcon;
                    }
                }

                // Every call, even one that changed nothing, schedules the delayed collection.
                OnCollectTimer();
            }
            catch (Exception)
            {

            }
        }
    }
}
