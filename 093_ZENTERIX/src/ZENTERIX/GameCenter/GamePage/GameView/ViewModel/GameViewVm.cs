/*
 * Drives the game-center area of the window. A lazily created singleton tracks the current page
 * type and tab, builds the recommend, category and mini-game pages on demand, and switches between
 * them. Each page is added once to the layout's PageGrid and gets a one-way Visibility binding on
 * TabPageType, so changing that one property shows one page and hides the others without removing
 * controls. Tab clicks post messages through GamePageVm, and InitGameViewEntryLayoutPage handles
 * the resulting page request: it creates the page, triggers data requests on other view models and
 * records CurTabId. Web-backed tabs share one embedded web page, whose navigation waits for
 * bIsInitializeCef or the ActCefSharpInitializeReady callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Windows;
using System.Windows.Data;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.UI;
using BelvaTra.UI.Converter;
using Zenterix.GameCenter.GamePage.GameView.Page;
using Zenterix.GameCenter.GamePage.GameView.WebPage;
using Zenterix.GameCenter.GamePage.ViewModel;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.View.GameBanner.ViewModel;
using Zenterix.GameCenter.View.GameCard.ViewModel;
using Zenterix.GameCenter.View.GameRank.ViewModel;
using BelvaTra.Tools;

namespace Zenterix.GameCenter.GamePage.GameView.ViewModel
{
    public class GameViewVm : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; with its default thread-safety mode builds the instance once, on the first
        /// read of Instance, even if several threads read it at the same time.
        /// </summary>
        private static readonly Lazy<GameViewVm> Lazy =
            new Lazy<GameViewVm>(() => new GameViewVm());

        public static GameViewVm Instance
        {
            get { return Lazy.Value; }
        }

        /// <summary>
        /// 页面类型
        /// </summary>
        private const int PageTypeRecommend = 2;
        /// <summary>
        /// Each page type is both a value of TabPageType and the ConverterParameter of one page's
        /// Visibility binding, so the three values must stay distinct.
        /// </summary>
        private const int PageTypeGameTypeGame = 3;
        private const int PageTypeMiniGameCenter = 4;

        /// <summary>
        /// TAB ID
        /// </summary>
        private const int TabIdRecommend = -1001;
        /// <summary>
        /// Tab IDs share the value space of EnterGameCenterPage.PageType:
        /// InitGameViewEntryLayoutPage treats -1001 and -1002 specially and sends every other
        /// value, unknown ones included, to the mini-game web page.
        /// </summary>
        private const int TabIdHot = -1002;
        private const int TabIdMiniGame = -1100;
        private const int TabIdChessHouse = -1101;
        private const int TabIdPkGameVersusGames = -1200;
        private const int TabIdMall = -1300;

        /// <summary>
        /// pctcaptain-1063
        /// </summary>
        private GameViewEntryLayout _gameViewEntryLayout;

        /// <summary>
        /// 新GameView中的页面
        /// </summary>
        private RecommendPage? _recommendPage;

        private GameClassPage? _gameClassPage;

        private MiniGamePage? _miniGamePage;
        /// <summary>
        /// GoMiniGamePage subscribes handlers here that navigate on the UI thread when this runs;
        /// those handlers ignore the bool argument.
        /// </summary>
        public Action<bool>? ActCefSharpInitializeReady; 
        private int _iMiniGameCenterState;

        public int iMiniGameCenterState
        {
            get { return _iMiniGameCenterState; }
            set { Set(nameof(iMiniGameCenterState), ref _iMiniGameCenterState, value); }
        }
        private bool _bIsInitializeCef;
        /// <summary>
        /// GoMiniGamePage reads this to choose between navigating at once and deferring to
        /// ActCefSharpInitializeReady; nothing in this class sets it.
        /// </summary>
        public bool bIsInitializeCef
        {
            get { return _bIsInitializeCef; }
            set { Set(nameof(bIsInitializeCef), ref _bIsInitializeCef, value); }
        }
        /// <summary>
        /// pctcaptain-1002
        /// </summary>
        private MiniWebsitePage? _miniGameWebistePage;

        /// <summary>
        /// 当前页面类型
        /// </summary>
        private int _tabPageType = PageTypeRecommend;

        /// <summary>
        /// 当前TAB对应的ID
        /// </summary>
        private int _curTabId = TabIdRecommend;

        /// <summary>
        /// 页面TAB页，存放当前游戏页的Tab菜单项
        /// </summary>
        private List<TabInfo> _gameTabInfos = new List<TabInfo>();

        /// <summary>
        /// 切换TabView的时候清空原来的webPage,这个字段用来保存改变前的TabId
        /// </summary>
        public int _lastPageType;

        /// <summary>
        /// pctcaptain-1002
        /// </summary>
        private string _sDebugGameUrl = "";

        /// <summary>
        /// Filling the fixed tab list here means GameTabInfos is ready before any tab click, JSON
        /// request or tab-name lookup.
        /// </summary>
        public GameViewVm()
        {
            InitGameTabInfos();
        }

        /// <summary>
        /// 刷新界面内容
        /// </summary>
        public void RefreshGameViewPage()
        {
            // 推荐页刷新广告等数据
            if (TabPageType == PageTypeRecommend)
            {
                // Re-requests banners, activity, ranking and hot games through the other
                // singletons, then scrolls back to the top.
                ReqGameRecommendPageInfo();

                // Queued onto the UI thread because the page is a WPF control; the
                // null-conditional skips the scroll if the page has not been created yet.
                Helper.InvokeOnUIAsync(() =>
                {
                    _recommendPage?.ResetGameHomePageScrollToHome();
                });

            }
            // 游戏类型游戏刷新
            else if (TabPageType == PageTypeGameTypeGame)
            {
                GameVm.Instance.RefreshGameList();
            }
            // miniGame刷新WEB页面
            else if (TabPageType == PageTypeMiniGameCenter)
            {
                // Null until GoMiniGamePage has run on the UI thread, in which case the refresh is
                // silently skipped.
                _miniGameWebistePage?.RefreshPageAsync();
            }
        }

        /// <summary>
        /// 刷新页面的活动内容
        /// </summary>
        public void RefreshGameActivity()
        {
            // 推荐页刷新广告等数据
            if (TabPageType == PageTypeRecommend)
            {
                // Only the recommend page has activity content; for the other page types this
                // method does nothing.
                GameVm.Instance.GetPcGameRoomUserActInfo();

                Helper.InvokeOnUIAsync(() =>
                {
                    // 游戏主页返回顶端
                    _recommendPage?.ResetGameHomePageScrollToHome();
                });

            }
        }

        /// <summary>
        /// 设置页面类型
        /// </summary>
        public int TabPageType
        {
            get { return _tabPageType; }
            // The change notification re-evaluates every page's Visibility binding through
            // EqualToVisibility, each with its own page type as the parameter.
            set { SetProperty(ref _tabPageType, value); }
        }

        /// <summary>
        /// 初始化游戏页
        /// </summary>
        public void InitGameViewEntryLayout(GameViewEntryLayout layout)
        {
            // Pages are attached to this layout's PageGrid; a page created before this call stays
            // detached, because the add is null-conditional and a page is never added again once
            // it exists.
            _gameViewEntryLayout = layout;
        }

        /// <summary>
        /// 初始化推荐页
        /// </summary>
        void InitRecommendPage(bool refresh)
        {
            // Creation and the null check both run inside the UI-thread callback, so the check and
            // the assignment happen on the same thread.
            Helper.InvokeOnUIAsync(() => 
            {
                try
                {
                    if (_recommendPage == null)
                    {
                        int iTabPageType = PageTypeRecommend;

                        _recommendPage = new RecommendPage();
                        var binding = GetPageDynamicBinding(iTabPageType);
                        _recommendPage.SetBinding(UIElement.VisibilityProperty, binding);

                        _gameViewEntryLayout?.PageGrid.Children.Add(_recommendPage);
                    }

                    // 刷新时滚动条返回顶端
                    if (refresh)
                    {
                        // Runs on every refresh request, including the one that first creates the
                        // page, so a new page also scrolls to the top and asks for its face
                        // advertising data.
                        _recommendPage.ResetGameHomePageScrollToHome();

                        _recommendPage.ReqFaceAdvertiseData();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        /// <summary>
        /// 初始化游戏分类页
        /// </summary>
        void InitGameClassPage()
        {
            // The outer check avoids queuing work once the page exists. The inner check covers two
            // calls queued before the first one ran: the second callback finds the page already
            // built and skips creating a duplicate.
            if (_gameClassPage == null)
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (_gameClassPage == null)
                        {
                            int iTabPageType = PageTypeGameTypeGame;

                            _gameClassPage = new GameClassPage();
                            var binding = GetPageDynamicBinding(iTabPageType);
                            _gameClassPage.SetBinding(UIElement.VisibilityProperty, binding);

                            _gameViewEntryLayout?.PageGrid.Children.Add(_gameClassPage);
                        }
                    }
                    catch(Exception ex)
                    {
                        LogHelper.LogError(ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// 游戏中心页面切换
        /// </summary>
        public void InitGameViewEntryLayoutPage(EnterGameCenterPage rsp)
        {
            // TabPageType is set synchronously while page creation is only queued; a page created
            // later binds to the current value, so it appears with the right visibility.
            try
            {
                // 页面切换
                if (rsp.PageType == TabIdRecommend)
                {
                    // 创建推荐页
                    InitRecommendPage(rsp.NeedRefresh);

                    // 请求推荐页数据
                    if (rsp.NeedRefresh)
                    {
                        // Data is requested only when the request asks for a refresh; otherwise
                        // the page keeps whatever it loaded before.
                        ReqGameRecommendPageInfo();
                    }

                    TabPageType = PageTypeRecommend;
                }
                else if (rsp.PageType == TabIdHot)
                {
                    // 创建游戏分类页
                    InitGameClassPage();

                    // 请求游戏类型游戏
                    if (rsp.NeedRefresh)
                    {
                       // Extra carries the category id, name and refresh flag as raw byte arrays,
                       // which ReqGameTypeGame decodes.
                       ReqGameTypeGame(rsp.Extra);  
                    }

                    TabPageType = PageTypeGameTypeGame;
                }
                else
                {   
                    //pctcaptain-889 创建小游戏Page
                    TabPageType = PageTypeMiniGameCenter;
                    // TabPageType is switched before GoMiniGamePage queues page creation, so the
                    // new MiniGamePage is bound while the value is already 4.
                    GoMiniGamePage(rsp.PageType);
                }

                // 保存Tab Id
                CurTabId = rsp.PageType;
                // Reached only if no branch threw, so a failed switch leaves CurTabId at the
                // previous tab.
                LogHelper.LogInfo($"InitGameViewEntryLayoutPage, iPageType:{rsp.PageType}, TabPageType:{TabPageType}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 页面数据绑定
        /// </summary>
        Binding GetPageDynamicBinding(int iPageType)
        {
            // Each page gets its own one-way binding to this instance's TabPageType; only the
            // converter parameter differs between pages.
            var binding = new Binding(nameof(TabPageType))
            {
                Source = this,
                Mode = BindingMode.OneWay,
                ConverterParameter = iPageType,
                Converter = EqualToVisibility.Instance,
            };

            return binding;
        }

        /// <summary>
        /// 请求游戏中心推荐页内容
        /// </summary>
        void ReqGameRecommendPageInfo()
        {
            // Four independent requests to other view models; this method does not wait for or
            // handle their results.
            GameBannerVm.Instance.GetPcMainPageBannerList();

            GameVm.Instance.GetPcGameRoomUserActInfo();

            GameRankVm.Instance.GetPcMainPageRankList();

            GameCardVm.Instance.GetPcMainPageHotGameList();
        }

        /// <summary>
        /// 请求游戏分类游戏
        /// </summary>
        void ReqGameTypeGame(Dictionary<string, byte[]>? extra)
        {
            try
            {
                // Defaults used when Extra is null or lacks a key: id 0 with the "all categories"
                // name and no refresh flag.
                long iTagId = 0;
                string sTagName = "全部分类";
                bool bRefresh = false;

                if (extra != null)
                {
                    // 游戏分类ID
                    if (extra.ContainsKey("tagId"))
                    {
                        // BitConverter reads 8 bytes from index 0 in machine byte order, so on a
                        // little-endian machine the bytes 05 00 00 00 00 00 00 00 give 5. A
                        // shorter array throws, the catch logs it, and the category request is
                        // skipped entirely.
                        iTagId = BitConverter.ToInt64(extra["tagId"], 0);
                    }

                    // 游戏分类名称
                    if (extra.ContainsKey("tagName"))
                    {
                        sTagName = Encoding.UTF8.GetString(extra["tagName"]);
                    }

                    // 页面切换已经刷新数据
                    if (extra.ContainsKey("tagRefresh"))
                    {
                        // Only a decoded value of exactly 1 sets the flag; 0, 2 or any other value
                        // leaves it false.
                        bRefresh = BitConverter.ToInt32(extra["tagRefresh"], 0) == 1;
                    }
                }

                // 请求游戏分类游戏
                GameVm.Instance.ReqGameTypeGame(iTagId, sTagName, bRefresh);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 初始化TAB列表成员属性
        /// </summary>
        public int CurTabId
        {
            get { return _curTabId; }
            set { SetProperty(ref _curTabId, value); }
        }

        public List<TabInfo> GameTabInfos
        {
            get { return _gameTabInfos; }
            set { SetProperty(ref _gameTabInfos, value); }
        }

        /// <summary>
        /// TAB 固定项
        /// </summary>
        public void InitGameTabInfos()
        {
            try
            {
                List<TabInfo> tabInfoLst = new List<TabInfo>();

                TabInfo item1 = new TabInfo
                {
                    TabId = TabIdRecommend,
                    TabName = "推荐"
                };
                tabInfoLst.Add(item1);

                TabInfo item2 = new TabInfo
                {
                    TabId = TabIdHot,
                    TabName = "手游"
                };
                tabInfoLst.Add(item2);

                TabInfo item3 = new TabInfo
                {
                    TabId = TabIdMiniGame,
                    TabName = "小游戏"
                };
                tabInfoLst.Add(item3);

                TabInfo item4 = new TabInfo
                {
                    TabId = TabIdChessHouse,
                    TabName = "棋牌游戏库"
                };
                tabInfoLst.Add(item4);

                TabInfo item6 = new TabInfo
                {
                    TabId = TabIdMall,
                    TabName = "游戏商城"
                };
                tabInfoLst.Add(item6);

                GameTabInfos = tabInfoLst;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// pctcaptain-854 TAB页切换处理
        /// </summary>
        /// <param name="it"></param>
        public void GameTabClick(TabInfo it)
        {
            try
            {
                // Clicking the tab that is already current posts nothing, but the click is still
                // reported below.
                if (CurTabId != it.TabId)
                {
                    int iTabPageType = it.TabId;

                    // pctcaptain-1032 进入时，加载类型数据默认进一次 "全部" , 避免来回切换时 loading 动画显示一遍
                    if (iTabPageType == TabIdHot)
                    {
                        // The hot tab always enters through the category-page message, with tag 0,
                        // the "all categories" name and refresh set to true.
                        string sTagName = "全部分类";
                        long iTagId = 0;
                        GamePageVm.Instance.PostEnterGameClassPageMsg(iTagId, sTagName, true);
                    }
                    else
                    {
                        // Every other tab id is posted as a plain page request, which
                        // InitGameViewEntryLayoutPage later routes to a page.
                        GamePageVm.Instance.PostEnterGameCenterPageMsg(iTabPageType);
                    }
                }

                // Report
                ReportHelper.Instance.ClickGameCenterTab(it.TabName);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            
        }

        /// <summary>
        /// pctcaptain-1002 返回TAB列表页json数组
        /// </summary>
        /// <returns></returns>
        public string GetGameTabJson()
        {
            // An empty tab list yields an empty string rather than "[]"; with the five fixed tabs
            // the result is a JSON array of their five names, in list order.
            string sTabJson = "";
            List<string> lstTabName = new List<string>();
            foreach (var it in GameTabInfos)
            {
                lstTabName.Add(it.TabName);
            }

            if (lstTabName.Count > 0)
            {
                // 转化为json
                sTabJson = JsonSerializer.Serialize(lstTabName);
            }

            return sTabJson;
        }

        public string GetTabName()
        {
            // Linear search that returns the first tab whose id matches CurTabId, or an empty
            // string when none matches.
            foreach (var it in GameTabInfos)
            {
                if (it.TabId == CurTabId)
                {
                    return it.TabName;
                }
            }
            return "";
        }

        /// <summary>
        /// pctcaptain-1063
        /// 初始化小游戏页面PageView控件
        /// </summary>
        private void GoMiniGamePage(int tabId)
        {
            // Re-reads the debug URL on every call, so an edited debug file takes effect on the
            // next tab switch.
            GetDebugMiniGameUrl();
            Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // The shared web page is only created together with the first MiniGamePage;
                    // the mini-game, chess and mall tabs all navigate this one instance.
                    if (_miniGamePage == null)
                    {
                        int iTabPageType = PageTypeMiniGameCenter;
                        _miniGamePage = new MiniGamePage();
                        var binding = GetPageDynamicBinding(iTabPageType);
                        _miniGamePage.SetBinding(UIElement.VisibilityProperty, binding);

                        _gameViewEntryLayout?.PageGrid.Children.Add(_miniGamePage);
                        if (_miniGameWebistePage == null)
                        {
                            _miniGameWebistePage = new MiniWebsitePage();
                            _miniGamePage.WebSiteGrid.Children.Add(_miniGameWebistePage);
                        }
                    }

                    // When the browser engine is not ready yet, navigation is deferred to a
                    // handler on ActCefSharpInitializeReady that runs on the UI thread.
                    if (!bIsInitializeCef)//当CefSharp加载完毕，才执行GoWebPage
                    {
                        ActCefSharpInitializeReady +=
                            (s) =>
                            {
                                Helper.InvokeOnUIAsync(() =>
                                {
                                    NavigateWebPage(tabId);
                                });
                            };
                    }
                    else
                    {
                        NavigateWebPage(tabId);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
            });
        }

        /// <summary>
        /// pctcaptain-1063
        /// 打页面，根据tabid决定打开URL的链接
        /// </summary>
        /// <param name="tabId"></param>
        string GetPageUrlByTabId(int tabId)
        {
            try
            {
                // The mini-game and chess tabs load the same page, chosen by
                // FXService.Instance.bDevEnv; the chess tab only appends a route fragment.
                if (tabId == TabIdMiniGame)
                {
                    string weburl = "https://hd.games.example/web/minigame/index.html";
                    if (FXService.Instance.bDevEnv)
                    {
                        weburl = "https://test-hd.games.example/web/minigame/test/index.html";
                    }
                    return weburl;
                }
                else if (tabId == TabIdChessHouse)
                {
                    string weburl = "https://hd.games.example/web/minigame/index.html";
                    if (FXService.Instance.bDevEnv)
                    {
                        weburl = "https://test-hd.games.example/web/minigame/test/index.html";
                    }
                    weburl += "#/home/chess";
                    return weburl;

                }
                else if (tabId == TabIdPkGameVersusGames)
                {
                    string weburl = "https://wan.games.example/";
                    // Only a logged-in user gets the URL rewritten by GetWebTokenUri; otherwise
                    // the plain address is used.
                    if (FXService.Instance.bLogined)
                    {
                        weburl = LoginService.Instance.GetWebTokenUri(weburl);
                    }
                    return weburl;
                }
                else if (tabId == TabIdMall)
                {
                    string weburl = "https://mall.games.example/web.html?entry=pcgamehome";
                    if (FXService.Instance.bDevEnv)
                    {
                        weburl = "https://test-mall.cdn.games.example/web.html?entry=pcgamehome";
                    }
                    return weburl;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            // Reached for an unknown tab or after an exception; NavigateWebPage treats the empty
            // result as an error and does not navigate.
            return "";
        }
        
        /// <summary>
        ///     pctcaptain-1063 加载WB页面URL
        /// </summary>
        /// <param name="tabId"></param>
        private void NavigateWebPage(int tabId)
        {
            try
            {
                //切换tab之后先记录老页面状态防止卡顿
                if (_lastPageType == tabId)
                {
                    return;
                }
                // Recorded before the URL lookup, so an id with no URL is also recorded, and a
                // repeat request for that id returns early above.
                _lastPageType = tabId;

                string sUrl = GetPageUrlByTabId(tabId);
                if (string.IsNullOrWhiteSpace(sUrl))
                {
                    LogHelper.LogError($"open web error, sUrl is null. tabId:{tabId}");
                    return;
                }
                string debugUrl = sUrl;
                // A non-empty debug URL replaces the URL of every web tab, not just the mini-game
                // tab.
                if (!string.IsNullOrEmpty(_sDebugGameUrl))//debug
                {
                    debugUrl = _sDebugGameUrl;
                }

                _miniGameWebistePage?.Navigate(debugUrl);

                //FTrace-495 运营位曝光上报
                var tabName = GetTabName();
                // Reports the name of the tab whose id equals CurTabId; the name is empty when no
                // tab matches.
                ReportHelper.Instance.ImpressionGameCenterTabToPage(tabName);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        ///     pctcaptain-1063
        ///     解析miniWeb地址调试文件
        /// </summary>
        private void GetDebugMiniGameUrl()
        {
            try
            {
                // Reads the PageUrl key of the DebugOption section from a fixed ini path into a
                // 2048-character buffer. A missing key gives an empty string and so no override.
                // When the file is absent, the previous value is kept.
                if (File.Exists(@"C:/TorbeRenGameConfig.ini"))
                {
                    var iniPath = @"C:/TorbeRenGameConfig.ini";
                    var builer = new StringBuilder(2048);
                    WinApi.GetPrivateProfileString("DebugOption", "PageUrl", "", builer, 2048, iniPath);
                    _sDebugGameUrl = builer.ToString().Trim();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

    }
}
