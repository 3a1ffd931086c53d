/*
 * Holds the single view model behind the game page: it switches among three lazily built sub-pages
 * and routes refresh and navigation requests to them. Message-bus subscriptions deliver refresh
 * requests, a CEF-ready notice and server config with page titles to OnInvokeBusRecv.
 * RecvGoGameCenterPageMsg maps an EnterGameCenterPage type onto a tab, builds that tab's view on
 * the UI thread and sets TabPageType. Each view's Visibility is bound to TabPageType, so changing
 * that one property switches pages. InitPageEntryLayout must supply the root layout before the
 * views are attached, or they are created but never added.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Encodings;
using Wup;
using Wup.Jce;
using System.Web;
using System.Security.Cryptography;
using BelvaTra.UI.Converter;
using System.Windows;
using System.Windows.Data;
using System.Text.Json;
using BelvaTra.UI;
using BelvaTra.MsgBus;
using Zenterix.GameCenter;
using Zenterix.GameCenter.GamePage;
using Zenterix.GameCenter.View.GameCard.ViewModel;
using Zenterix.GameCenter.View.GameRank.ViewModel;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.GamePage.ViewModel
{
    public class GamePageVm : ViewModelBase
    {
        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first reads of Instance all get the
        /// same object.
        /// </summary>
        private static readonly Lazy<GamePageVm> Lazy = new Lazy<GamePageVm>(() =>
        {
            return new GamePageVm();
        });

        public static GamePageVm Instance => Lazy.Value;

        #region 消息总线
        private MsgBusImpl _msgBusImpl;
        #endregion

        #region 通用页面
        /// <summary>
        /// Tab ids stored in TabPageType; zero means no page chosen yet, and refreshes are ignored
        /// until a tab is set.
        /// </summary>
        private const int InvalidTabPage = 0;
        private const int GameViewTabPage = 1;
        private const int GameUserTabPage = 101;
        private const int GameDetailsTabPage = 201;

        /// <summary>
        /// Incoming page-type ranges, checked with strict bounds: game view takes -1999 to -1001,
        /// game user takes -2999 to -2001, so -2000 matches neither.
        /// </summary>
        private const int GameViewPageMaskBegin = -2000;
        private const int GameViewPageMaskEnd = -1000;
        private const int GameUserPageMaskBegin = -3000;
        private const int GameUserPageMaskEnd = -2000;
        private const int GameDetailsPageType = -3001;
        /// <summary>
        /// -1002 lies inside the game-view range, so a class-details message takes the game-view
        /// branch of RecvGoGameCenterPageMsg.
        /// </summary>
        private const int GameClassDetailsPageType = -1002;

        private PageEntryLayout _entryLayout;
        private GameView.GameViewEntryLayout _gameViewEntryLayout;
        private GameUser.GameUserEntryLayout _gameUserEntryLayout;
        private GameDetails.GameDetailsPage _gameDetailsPage;

        private int _tabPageType;
        /// <summary>
        /// DateTime ticks of the last accepted refresh, used to drop repeats within one second.
        /// </summary>
        private Int64 _lastRefreshTime;

        public GamePageVm()
        {
            InitMsgBusImpl();
        }

        /**
         *  init消息总线，监听相关消息
         */
        private void InitMsgBusImpl()
        {
            try
            {
                if (_msgBusImpl == null)
                {
                    _msgBusImpl = new MsgBusImpl();
                }
                // Subscriptions are keyed by full type name, the same strings OnInvokeBusRecv
                // compares the uri against.
                _msgBusImpl.Registers.Add(typeof(VelreNex.SolvoVo.RefreshPage).ToString());
                _msgBusImpl.Registers.Add(typeof(VelreNex.WelriVo.AppServerCfg).ToString());
                _msgBusImpl.Registers.Add(typeof(VelreNex.Applet.CefSharpInitializeReady).ToString());
                // The handler is set before MsgService.Register, so the bus has a callback as soon
                // as it can deliver.
                _msgBusImpl.InvokeBusRecv = OnInvokeBusRecv;
                MsgService.Register(_msgBusImpl);
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Dispatches on the message type name; any failure, including a bad config payload, is
        /// logged and not rethrown.
        /// </summary>
        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, System.Collections.Generic.Dictionary<string, object> objMap = null)
        {
            try 
            {
                if (uri == typeof(VelreNex.SolvoVo.RefreshPage).ToString())
                {
                    RefreshGamePage();
                }
                else if(uri == typeof(VelreNex.Applet.CefSharpInitializeReady).ToString())
                {
                    // The flag is set before the callback runs, so code reached from it already
                    // sees CEF as initialized.
                    GameView.ViewModel.GameViewVm.Instance.bIsInitializeCef = true;
                    GameView.ViewModel.GameViewVm.Instance.ActCefSharpInitializeReady?.Invoke(true);
                }
                else if (uri == typeof(VelreNex.WelriVo.AppServerCfg).ToString())
                {
                    var rsp = Wup.WupHelper.ByteToResp<VelreNex.WelriVo.AppServerCfg>(data.ToArray());
                    // A missing payload is thrown so the catch below logs it rather than failing
                    // on a null dereference later.
                    if (rsp == null || rsp.dictAllCfg == null)
                    {
                        throw new Exception("AppServerCfg rsp is null");
                    }

                    // Only the GamePageTitleCfg entry is used; the card and rank sections each get
                    // their title and subtitle from its JSON.
                    if (rsp.dictAllCfg.ContainsKey("GamePageTitleCfg"))
                    {
                        //解析json对象
                        var gamePageTitleCfg = JsonSerializer.Deserialize<GamePageTitleCfg>(rsp.dictAllCfg["GamePageTitleCfg"]);
                        if (gamePageTitleCfg != null)
                        {
                            GameCardVm.Instance.InsertTitle(gamePageTitleCfg.CardTitle, gamePageTitleCfg.CardSubTitle);
                            GameRankVm.Instance.InsertTitle(gamePageTitleCfg.RankTitle, gamePageTitleCfg.RankSubTitle);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        /// <summary>
        /// Must run before a page is opened, since the Init methods add their views to this
        /// layout's RootPageGrid.
        /// </summary>
        public void InitPageEntryLayout(PageEntryLayout layout)
        {
            _entryLayout = layout;
        }

        private void InitGameViewEntryLayout()
        {
            if (_gameViewEntryLayout == null)
            {
                // Checked here to skip the UI dispatch once the view exists, and again inside
                // because two calls can queue delegates before either runs.
                Helper.InvokeOnUIAsync(delegate
                {
                    if (_gameViewEntryLayout != null)
                    {
                        return;
                    }
                    var dynamicBinding = GetPageDynamicBinding(GameViewTabPage);
                    _gameViewEntryLayout = new GameView.GameViewEntryLayout();
                    _gameViewEntryLayout.SetBinding(UIElement.VisibilityProperty, dynamicBinding);
                    // If no root layout was given, the view is still created and cached but never
                    // shown, and it will not be created again.
                    _entryLayout?.RootPageGrid.Children.Add(_gameViewEntryLayout);
                });
            }
        }

        private void InitGameUserEntryLayout()
        {
            if (_gameUserEntryLayout == null)
            {
                Helper.InvokeOnUIAsync(delegate
                {
                    if (_gameUserEntryLayout != null)
                    {
                        return;
                    }
                    var dynamicBinding = GetPageDynamicBinding(GameUserTabPage);
                    _gameUserEntryLayout = new GameUser.GameUserEntryLayout();
                    _gameUserEntryLayout.SetBinding(UIElement.VisibilityProperty, dynamicBinding);
                    _entryLayout?.RootPageGrid.Children.Add(_gameUserEntryLayout);
                });
            }
        }

        private void InitGameDetailsPage()
        {
            if (_gameDetailsPage == null)
            {
                Helper.InvokeOnUIAsync(delegate
                {
                    if (_gameDetailsPage != null)
                    {
                        return;
                    }
                    var dynamicBinding = GetPageDynamicBinding(GameDetailsTabPage);
                    _gameDetailsPage = new GameDetails.GameDetailsPage();
                    _gameDetailsPage.SetBinding(UIElement.VisibilityProperty, dynamicBinding);
                    _entryLayout?.RootPageGrid.Children.Add(_gameDetailsPage);
                });
            }
        }

        /// <summary>
        /// Every sub-page's Visibility binding watches this property, so setting it through
        /// SetProperty is what switches the visible page.
        /// </summary>
        public int TabPageType
        {
            get => _tabPageType;
            set => SetProperty(ref _tabPageType, value);
        }

        private void RefreshGamePage()
        {
            //  去重处理，短时1s内的刷新请求只响应一次
            if ((System.DateTime.Now.Ticks - _lastRefreshTime) <= TimeSpan.FromSeconds(1).Ticks)
            {
                LogHelper.LogError("RefreshGamePage frequency, 1s内只响应一次");
                return;
            }
            // The stamp is updated only for accepted calls: calls at 0s, 0.5s and 1.2s refresh at
            // 0s and 1.2s, since 1.2s is more than one second after the last accepted call.
            _lastRefreshTime = DateTime.Now.Ticks;
            RefreshGameCenter();
        }

        public void RefreshGameCenter()
        {
            try
            {
                // Nothing is refreshed while no tab is chosen or the page is hidden; the request
                // is dropped, not queued.
                if (TabPageType == InvalidTabPage)
                {
                    return;
                }
                if (!GamePageVisible)
                {
                    return;
                }

                // Each tab refreshes through its own view model; the details tab goes to GameVm.
                if (TabPageType == GameViewTabPage)
                {
                    GameView.ViewModel.GameViewVm.Instance.RefreshGameViewPage();
                }
                else if (TabPageType == GameUserTabPage)
                {
                    GameUser.ViewModel.GameUserVm.Instance.RefreshGameUserPage();
                }
                else if (TabPageType == GameDetailsTabPage)
                {
                    GameVm.Instance.RefreshGameDetail();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// On exit only the game-view tab does work, refreshing its activity; other tabs ignore the
        /// call.
        /// </summary>
        public void RefreshGameCenterByExit()
        {
            try
            {
                if (TabPageType == InvalidTabPage)
                {
                    return;
                }
                if (!GamePageVisible)
                {
                    return;
                }
                if (TabPageType == GameViewTabPage)
                {
                    GameView.ViewModel.GameViewVm.Instance.RefreshGameActivity();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void RecvGoGameCenterPageMsg(EnterGameCenterPage rsp)
        {
            try
            {
                // The view is built asynchronously on the UI thread, so TabPageType may change
                // before it exists; the binding reads the current value when it is attached.
                if (rsp.PageType > GameViewPageMaskBegin && rsp.PageType < GameViewPageMaskEnd)
                {
                    InitGameViewEntryLayout();
                    GameView.ViewModel.GameViewVm.Instance.InitGameViewEntryLayoutPage(rsp);
                    TabPageType = GameViewTabPage;
                }
                else if (rsp.PageType > GameUserPageMaskBegin && rsp.PageType < GameUserPageMaskEnd)
                {
                    // 找游戏
                    InitGameUserEntryLayout();
                    GameUser.ViewModel.GameUserVm.Instance.InitGameUserEntryLayoutPage(rsp);
                    TabPageType = GameUserTabPage;
                }
                else if (rsp.PageType == GameDetailsPageType)
                {
                    // 游戏详情
                    if (rsp.NeedRefresh)
                    {
                        // Detail data is requested only when the message asks for a refresh; the
                        // page switch below happens either way.
                        ReqGameDetails(rsp.Extra);
                    }
                    InitGameDetailsPage();
                    TabPageType = GameDetailsTabPage;
                }

                LogHelper.LogInfo(string.Format("recv go game center page msg, pageType:{0}, need refresh:{1}", rsp.PageType, rsp.NeedRefresh));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public bool GamePageVisible
        {
            get;
            set;
        }

        /// <summary>
        /// Binds one sub-page's Visibility to TabPageType one-way, with that page's tab id as the
        /// converter parameter, so EqualToVisibility decides each page's visibility from the same
        /// property.
        /// </summary>
        private Binding GetPageDynamicBinding(int iPageType)
        {
            var strPropertyName = "TabPageType";
            return new Binding(strPropertyName)
            {
                Source = this,    //数据源
                Mode = BindingMode.OneWay,
                ConverterParameter = iPageType,
                Converter = EqualToVisibility.Instance
            };
        }

        /// <summary>
        /// Goes through the message bus rather than calling RecvGoGameCenterPageMsg directly.
        /// </summary>
        public void PostEnterGameCenterPageMsg(int iPageType)
        {
            try
            {
                var msg = new EnterGameCenterPage() { PageType = iPageType };
                MsgService.PostMsg(msg);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Values are packed as bytes under fixed keys: the id as 8 bytes, the name as UTF-8 and
        /// the flag as a 4-byte int of 1 or 0. A null tagName makes GetBytes throw, which is logged
        /// and posts nothing.
        /// </summary>
        public void PostEnterGameClassPageMsg(Int64 tagId, string tagName, bool tagRefresh = false)
        {
            try
            {
                int iTagRefresh = tagRefresh ? 1 : 0;
                var extra = new System.Collections.Generic.Dictionary<string, byte[]>()
                {
                    { "tagId", BitConverter.GetBytes(tagId) },
                    { "tagName", Encoding.UTF8.GetBytes(tagName) },
                    { "tagRefresh", BitConverter.GetBytes(iTagRefresh) },
                };
                var msg = new EnterGameCenterPage() { PageType = GameClassDetailsPageType, Extra = extra };
                MsgService.PostMsg(msg);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Packs the arguments under the keys ReqGameDetails reads: the id as 8 bytes and each flag
        /// as a 4-byte int of 1 or 0.
        /// </summary>
        public void PostEnterGameDetailsPageMsg(Int64 gameId, bool isAuto, bool refreshClass = true)
        {
            try
            {
                int iAutoClick = isAuto ? 1 : 0;
                int iClassRefresh = refreshClass ? 1 : 0;
                var extra = new System.Collections.Generic.Dictionary<string, byte[]>()
                {
                    { "gameId", BitConverter.GetBytes(gameId) },
                    { "autoClick", BitConverter.GetBytes(iAutoClick) },
                    { "classRefresh", BitConverter.GetBytes(iClassRefresh) },
                };
                var msg = new EnterGameCenterPage() { PageType = GameDetailsPageType, Extra = extra };
                MsgService.PostMsg(msg);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /**
         *  跳转游戏详情页面
         */
        private void ReqGameDetails(System.Collections.Generic.Dictionary<string, byte[]> extra)
        {
            try
            {
                // Defaults used when extra or a key is missing; classRefresh defaults to true,
                // matching the refreshClass default of the posting method.
                Int64 gameId = -404;
                var autoRefresh = false;
                var classRefresh = true;
                if (extra != null)
                {
                    if (extra.ContainsKey("gameId"))
                    {
                        // BitConverter decodes in the same byte order used to encode in
                        // PostEnterGameDetailsPageMsg; an array shorter than 8 bytes throws and
                        // the request is only logged.
                        gameId = BitConverter.ToInt64(extra["gameId"], 0);
                    }
                    if (extra.ContainsKey("autoClick"))
                    {
                        // Only the value 1 counts as true, so a stored 0 or any other number gives
                        // false.
                        autoRefresh = (BitConverter.ToInt32(extra["autoClick"], 0) == 1);
                    }
                    if (extra.ContainsKey("classRefresh"))
                    {
                        classRefresh = (BitConverter.ToInt32(extra["classRefresh"], 0) == 1);
                    }
                }

                // Runs whether or not gameId was found, so a message without one passes -404.
                GameVm.Instance.JumpToGameDetail(gameId, autoRefresh, classRefresh);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #endregion
    }
}
