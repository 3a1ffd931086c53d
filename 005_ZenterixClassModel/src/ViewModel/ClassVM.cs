/*
 * View model for category browsing. It fetches every category with its game list in a single
 * request, keeps the reply, and serves pages of up to 80 games of the selected category into
 * vGameItems. An EnterClass message, registered by InitActions, selects a category by name and
 * triggers ReqClassAsync. The reply handler builds vCategory, drops games missing from the game
 * map, picks the selection and calls DoCategoryGame. The view's click handlers set iCategoryId and
 * sSelectedMark and call DoCategoryGame directly, so categoryGameRsp, iCategoryId and
 * sSelectedMark form the shared state between these paths.
 */
using BelvaTra.Dispatcher;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using Zenterix.ClassModel.Model;
using Zenterix.ClassModel.UI;
using Zenterix.MsgBus.UPWork;
using Zenterix.MsgBus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using ZENTERIX;
using Wup;

namespace Zenterix.ClassModel.ViewModel
{
    /// <summary>
    /// ClassView 
    /// </summary>
    public class ClassVM : ViewModelBase
    {
        /// <summary>
        /// 分类
        /// </summary>
        public ObservableCollection<CategoryItem> vCategory
        {
            get => _vCategory;
            set { Set(() => vCategory, ref _vCategory, value); }
        }
        /// <summary>
        /// The collection starts non-null. ReqClassAsync treats a non-empty collection as already
        /// loaded and sends no further request.
        /// </summary>
        private ObservableCollection<CategoryItem> _vCategory = new ObservableCollection<CategoryItem>();

        /// <summary>
        /// 分类下的游戏列表
        /// </summary>
        public ObservableCollection<GameItem> vGameItems
        {
            get => _vGameItems;
            set { Set(() => vGameItems, ref _vGameItems, value); }
        }
        private ObservableCollection<GameItem> _vGameItems = new ObservableCollection<GameItem>();

        /// <summary>
        /// 分页总数
        /// </summary>
        public Int32 iPageCount
        {
            get => _iPageCount;
            // Unlike the Set-based properties, this raises a notification even when the value is
            // unchanged.
            set
            {
                this._iPageCount = value;
                RaisePropertyChanged(nameof(iPageCount));
            }
        }
        private Int32 _iPageCount = 0;

        /// <summary>
        /// 选择分类
        /// </summary>
        public String sSelectedMark
        {
            get => _sSelectedMark;
            set
            {
                this._sSelectedMark = value;
                RaisePropertyChanged(nameof(sSelectedMark));
            }
        }
        private String _sSelectedMark = "";

        /// <summary>
        /// 界面滚动回到头部
        /// </summary>
        public Action ActScrollToHome { get; set; }

        /// <summary>
        /// 游戏分类列表
        /// </summary>
        private GetAllCategoryGameRsp categoryGameRsp = null;
        /// <summary>
        /// 分类Id
        /// </summary>
        public Int32 iCategoryId
        {
            // This property raises no change notification. DoCategoryGame reads it to choose which
            // category's games to page.
            get; set;
        } = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ClassVM()
        {   
        }        

        /// <summary>
        /// ActionHandler
        /// </summary>
        internal void InitActions()
        {
            // The handler is registered under the full type name of EnterClass. It must be called
            // once after construction, as ClassView does, or entry messages go unhandled.
            UIDispatcher.Instance.Register(typeof(EnterClass).ToString(), OnActionsEnterClass);
        }

        /// <summary>
        /// sClassName参数（只在每次进入分类导航时产生参数)
        /// </summary>
        /// <param name="obj"></param>
        private void OnActionsEnterClass(Object obj)
        {
            try
            {
                var enterClass = obj as EnterClass;
                if (enterClass != null)
                {
                    if (!String.IsNullOrEmpty(enterClass.sClassName))
                    {
                        // Before the first reply arrives, categoryGameRsp is null, so only the
                        // name is remembered; the reply handler later matches it against the
                        // category names.
                        if (categoryGameRsp != null && categoryGameRsp.vCategoryInfo != null)
                        {
                            foreach (var info in categoryGameRsp.vCategoryInfo)
                            {
                                if (info.sCategoryName == enterClass.sClassName)
                                {
                                    this.iCategoryId = info.iCategoryId;
                                    this.sSelectedMark = enterClass.sClassName;
                                    DoCategoryGame();
                                    break;
                                }
                            }
                        }
                        else
                        {
                            this.sSelectedMark = enterClass.sClassName;
                        }
                    }
                    // This runs on every entry, even with an empty name. It returns at once when
                    // categories are already loaded, so a request goes out only while vCategory is
                    // still empty.
                    ReqClassAsync();
                }
            }
            catch { }
        }

        /// <summary>
        /// 请求进行中
        /// </summary>
        private Boolean bRunning = false;

        /// <summary>
        /// 请求分类
        /// </summary>
        public async void ReqClassAsync()
        {
            // Two early exits: categories are already loaded, or a request is already being sent.
            // The first check is repeated inside the task because the state may change before the
            // task runs.
            if (vCategory != null && vCategory.Count > 0)
                return;
            if (bRunning)
                return;
            bRunning = true;
            await Task.Factory.StartNew(() =>
            {
                try
                {
                    if (vCategory != null && vCategory.Count > 0)
                        return;
                    GetAllCategoryGameReq req = new GetAllCategoryGameReq();
                    req.tId = CenterInfo.Instance.UserId();
                    var packet = new TafReq()
                    {
                        Pack = WupHelper.MakeupPacket(req, "liveui", "getAllCategoryGame"),
                        eReqMode = ReqMode.NETIMPL,
                    };
                    // The reply handler decodes the packet, keeps the response for DoCategoryGame,
                    // rebuilds the category list and settles the selection. A null or undecodable
                    // reply leaves everything unchanged.
                    packet.ActOnCall += (pack, id, ret, tempobj) =>
                    {
                        try
                        {
                            if (pack == null)
                                return;
                            var resp = WupHelper.PacketToResp<GetAllCategoryGameRsp>(pack);
                            if (resp == null || resp.vCategoryInfo == null)
                                return;

                            // The response is stored before the loop below rewrites each
                            // category's vCategoryGameList in place. Because it is the same
                            // object, DoCategoryGame later sees only games that exist in the game
                            // map.
                            categoryGameRsp = resp;

                            Boolean bFind = false;
                            //游戏
                            var games = categoryGameRsp.tAllGameMd5Info.tMapGameFixInfo.mGameFixInfo;

                            //包含游戏的分类
                            ObservableCollection<CategoryItem> vTmpCategory = new ObservableCollection<CategoryItem>();
                            // Each category has its own try, so an exception skips only that
                            // category's remaining steps; one already added to vTmpCategory stays
                            // listed.
                            foreach (var item in resp.vCategoryInfo)
                            {
                                try
                                {
                                    if (item == null)
                                        continue;


                                    CategoryItem category = new CategoryItem();
                                    category.sCategoryName = item.sCategoryName;
                                    category.iCategoryId = item.iCategoryId;
                                    vTmpCategory.Add(category);

                                    // The remembered name may come from EnterClass or an earlier
                                    // click. When names repeat, a later match overwrites
                                    // iCategoryId, so the last match wins.
                                    if (item.sCategoryName == sSelectedMark == true)
                                    {
                                        iCategoryId = item.iCategoryId;
                                        bFind = true;
                                    }

                                    //只保留有游戏信息的游戏
                                    List<GameChangeInfo> vTmpGames = new List<GameChangeInfo>();
                                    foreach (var gameInfo in item.vCategoryGameList)
                                    {
                                        if (games.ContainsKey(gameInfo.iGameId))
                                        {
                                            vTmpGames.Add(gameInfo);
                                        }
                                    }
                                    item.vCategoryGameList = vTmpGames;
                                }
                                catch { }
                            }
                            // The collection is replaced as a whole, so bindings update from one
                            // notification, and the now non-empty list blocks further requests.
                            vCategory = vTmpCategory;

                            // With no name match, the first category of the reply is selected. If
                            // vCategoryInfo is empty, the index throws and the catch ends the
                            // handler without loading any games.
                            if (!bFind)
                            {
                                iCategoryId = categoryGameRsp.vCategoryInfo[0].iCategoryId;
                                sSelectedMark = categoryGameRsp.vCategoryInfo[0].sCategoryName;
                            }
                            DoCategoryGame();
                        }
                        catch { }
                    };
                    NetImpl.Req(packet);
                }
                catch { }
            }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
            bRunning = false;
        }

        /// <summary>
        /// 处理选中游戏分类
        /// </summary>
        internal void DoCategoryGame(Int32 ipage=0)
        { 
            // The view scrolls first, so each new category or page starts at the top.
            ActScrollToHome?.Invoke();
            Task.Factory.StartNew(() =>
            {
                try {
                    // Before the first reply there is nothing to page, so clicks made earlier do
                    // nothing.
                    if (categoryGameRsp == null)
                        return;
                    // The loop has no break, so every category with a matching id rebuilds
                    // vGameItems, and with duplicate ids the last one shows.
                    foreach (var item in categoryGameRsp.vCategoryInfo)
                    {
                        if (item.iCategoryId == iCategoryId)
                        {
                            Int32 count = 0;
                            // The page count is computed only for page 0. For example, 170 games
                            // gives 170 / 80 = 2 full pages plus a remainder of 10, so 3 pages;
                            // 160 games gives exactly 2. Later pages keep the count from page 0.
                            if (ipage == 0)
                            {
                                Int32 l = item.vCategoryGameList.Count / 80;
                                iPageCount = l + (item.vCategoryGameList.Count % 80 == 0 ? 0 : 1);
                            }
                            count = ipage * 80;
                            var maxCount = count + 80;

                            var items = new ObservableCollection<GameItem>();
                            // Page index 2 covers n from 160 to 239 and stops early at the list
                            // end, so with 170 games it covers 160 to 169.
                            for (Int32 n = count; n < maxCount && n < item.vCategoryGameList.Count; n++)
                            { 
                                var game = item.vCategoryGameList[n];
                                var games = categoryGameRsp.tAllGameMd5Info.tMapGameFixInfo.mGameFixInfo;
                                // Games missing from the map are skipped, so a page can hold fewer
                                // than 80 cards.
                                if (games.ContainsKey(game.iGameId))
                                {
                                    var gameinfo = games[game.iGameId];
                                    GameItem vGame = new GameItem();
                                    vGame.iGameId = gameinfo.iGameId;
                                    vGame.sGameName = gameinfo.sGameFullName;
                                    vGame.sGameIcon = gameinfo.sImageUrl;
                                    items.Add(vGame);
                                }

                            }
                            // A new collection is assigned instead of clearing the old one, so the
                            // bound list swaps contents with a single change notification.
                            vGameItems = items;
                        }
                    }

                }
                catch { }
            }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
        }



    }
}
