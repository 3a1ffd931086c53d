/*
 * Builds the home page banner area and drives the big focus-card player. Server lists of banners,
 * diamond positions and game launchers become UI models whose images load asynchronously through
 * the image cache. Banner views are created once on the UI thread, and each one's visibility is
 * bound to BannerType. A game-center plugin supplies the banner's game button, and this code
 * reports that button's clicks and impressions. For the big card, RefreshPcFocusList fills a retry
 * list guarded by _bigLock, ReTryToPlayNext consumes it, and CleanRetryCache resets it;
 * ReqBigCardLivingInfo and the websocket reconnect handler both feed into that retry path.
 */
using BelvaTra.Component.Player;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using BelvaTra.UI.Converter;
using VelreNex.SolvoVo;
using Zenterix.HomePageEx2.Helper;
using Zenterix.HomePageEx2.Model;
using Zenterix.HomePageEx2.Model.Banner;
using Zenterix.HomePageEx2.View.Banner;
using ShareGameCenterMsg;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Zenterix.HomePageEx2.View.BigCard;
using TeldaVio;
using ZENTERIX;
using System.IO;
using System.Net.Http;
using System.Security.Policy;
using BelvaTra.Tools;
using System.Reflection;
using System.Windows.Interop;
using Wup;
using MouseButtonEventArgs = System.Windows.Input.MouseButtonEventArgs;

namespace Zenterix.HomePageEx2.ViewModel
{
    public partial class HomePageVM : ViewModelBase
    {
        /// <summary>
        /// Builds fresh collections off the UI thread and swaps them in from the finally block.
        /// Even when an exception stops the build, for example a null vPcBanner throwing in the
        /// first foreach, whatever was built is still published. In that case empty lists are
        /// published, and the game button is hidden because no diamond positions exist.
        /// </summary>
        private void HandlePcBannerItem(List<PcBannerItem> vPcBanner, List<PcKingKongEntrance> vKingKongEntrance, List<PcGameLauncher> vGameLauncher)
        {
            var tempGameModuleList = new ObservableCollection<GameModuleInfo>();
            var tempDiamondPosition = new ObservableCollection<DiamondPosition>();

            try
            {
                // index both caps the loop and becomes each item's Index, so the banners kept are
                // numbered 0 to 4 in server order.
                int index = 0;
                foreach (var item in vPcBanner)
                {
                    // Banner最多展示 5 个
                    if (index > 4)
                        break;

                    // tempInfo is declared inside the loop, so each image callback below captures
                    // its own GameModuleInfo and not the last one built.
                    GameModuleInfo tempInfo = new GameModuleInfo();

                    string sImageMd5 = ImageHelper.GetUrlMd5(item.sBannerImage, 0, 442);
                    // The image may arrive later through the callback. Comparing the delivered key
                    // with the key requested here ensures only the matching image is stored on
                    // this item.
                    ImageHelper.GetFileCacheImageOrDownLoad(sImageMd5, item.sBannerImage, 0, 442, (key, image) =>
                    {
                        if (key == sImageMd5)
                        {
                            tempInfo.CoverImage = image;
                        }
                    });

                    tempInfo.ThumbnailUrl = item.sBannerSmallImage;
                    string sMd5 = ImageHelper.GetUrlMd5(item.sBannerSmallImage, 106, 0);
                    // The thumbnail URL is stored directly as well as used for the thumbnail
                    // download, which is requested at a different size from the cover.
                    ImageHelper.GetFileCacheImageOrDownLoad(sMd5, item.sBannerSmallImage, 106, 0, (key, image) =>
                    {
                        if (key == sMd5)
                        {
                            tempInfo.ThumbnailImage = image;
                        }
                    });
                    tempInfo.LandingUrl = item.sAction;
                    // Post-increment gives the first banner Index 0 and the fifth Index 4.
                    tempInfo.Index = index++;
                    tempGameModuleList.Add(tempInfo);
                }

                // A null list is logged and skipped instead of thrown. The empty diamond list then
                // hides the game button in the UI update below.
                if (vKingKongEntrance != null)
                {
                    int iIndex = 0;
                    foreach (var item in vKingKongEntrance)
                    {
                        // 钻石位支持展示 4 个
                        if (iIndex > 3)
                            break;

                        // The item keeps iGameId as CategoryId. Its icon is filled in
                        // asynchronously in the same way as the banner images.
                        DiamondPosition tempInfo = new DiamondPosition();
                        string sIconMd5 = ImageHelper.GetUrlMd5(item.sIcon, 60, 0);
                        ImageHelper.GetFileCacheImageOrDownLoad(sIconMd5, item.sIcon, 60, 0, (key, image) =>
                        {
                            if (key == sIconMd5)
                            {
                                tempInfo.IconImage = image;
                            }
                        });

                        tempInfo.OpenUrl = item.sAction;
                        tempInfo.TitleText = item.sTitle;
                        tempInfo.SubTitleText = item.sSubTitle;
                        // Indexes run from 0 to 3, matching the four-entry cap checked above.
                        tempInfo.Index = iIndex++;
                        tempInfo.CategoryId = item.iGameId;
                        tempDiamondPosition.Add(tempInfo);
                    }
                }
                else
                {
                    LogHelper.LogError("vKingKongEntrance is null.");
                }


                // Only the first launcher and the first game detail inside it are used. The launch
                // picture URL is kept even when that detail list is empty.
                GameRecommend.GameDetailPc gameInfo = null;
                string sIconUrl = "";
                if (vGameLauncher != null && vGameLauncher.Count > 0)
                {
                    PcGameLauncher gameLauncher = vGameLauncher[0];
                    if (gameLauncher != null)
                    {
                        if (gameLauncher.vPcGameDetail != null && gameLauncher.vPcGameDetail.Count > 0)
                            gameInfo = gameLauncher.vPcGameDetail[0];
                        sIconUrl = gameLauncher.sLaunchPic;
                    }
                }

                // Without game details there is nothing to build a button from, so the button flag
                // is cleared here instead of calling the plugin.
                if (gameInfo == null)
                {
                    IsShowGameBtn = false;
                    LogHelper.LogError("game is null.");
                }
                else
                {
                    InitGameBusinessMsgInfo(gameInfo, sIconUrl);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                // The finally block runs on success and on failure. The assignments are queued to
                // the UI thread, so they take effect after this method has returned.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    //用TempList刷新数据，避免因Banner和GameModule数据源一致导致的数据刷新问题
                    GameModuleList = tempGameModuleList;
                    // The first module becomes the selected one and is flagged IsSelected, so the
                    // view starts on it.
                    if (GameModuleList.Count > 0)
                    {
                        SelectedGameModule = GameModuleList[0];
                        SelectedGameModule.IsSelected = true;
                    }
                    // 钻石位无数据不展示游戏按钮
                    if (tempDiamondPosition.Count <= 0)
                    {
                        IsShowGameBtn = false;
                    }
                    DiamondPositions = tempDiamondPosition;
                });
            }
        }

        /// <summary>
        /// Each banner view gets this one-way binding on BannerType with its own type as
        /// ConverterParameter. Changing BannerType therefore re-evaluates the visibility of every
        /// view attached this way.
        /// </summary>
        private Binding GetPageDynamicBinding(int iBannerType)
        {
            return new Binding
            {
                Source = this,
                Mode = BindingMode.OneWay,
                Path = new PropertyPath("BannerType"),
                ConverterParameter = iBannerType,
                Converter = EqualToVisibility.Instance
            };
        }

        /// <summary>
        /// This is async void, so callers cannot await it; the try block catches errors raised
        /// before and after the await. The outer null check skips the UI dispatch once the view
        /// exists. The inner check, made on the UI thread, stops two overlapping calls from each
        /// creating a view.
        /// </summary>
        public async void InitGamePageBanner()
        {
            try
            {
                if (_gamePageBanner == null)
                {
                    await BelvaTra.UI.Helper.InvokeOnUIAsync2(() =>
                    {
                        if (_gamePageBanner == null)
                        {
                            //主要用于页面切换
                            const int iBannerType = (int)EBannerType.GameBanner; //Banner下挂1级标签(游戏banner)
                            _gamePageBanner = new GamePageBanner();
                            Binding bindingVisibility = GetPageDynamicBinding(iBannerType);
                            _gamePageBanner.SetBinding(UIElement.VisibilityProperty, bindingVisibility);
                            // When LivePageBanner is null, the view is still created and kept, but
                            // it is not placed in any container.
                            LivePageBanner?.Children.Add(_gamePageBanner);
                        }
                    });
                }

                _gamePageBanner?.AddBannerItemData(vBanners);

                // Setting BannerType after feeding the data makes the visibility binding show this
                // view, through the converter, and re-evaluate the others.
                BannerType = (int)EBannerType.GameBanner;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same lazy, double-checked creation as InitGamePageBanner, but for the module
        /// view. It then fills the view through HandlePcBannerItem.
        /// </summary>
        private async void InitGameModuleView(List<PcBannerItem> vPcBanner, List<PcKingKongEntrance> vKingKongEntrance, List<PcGameLauncher> vGameLauncher)
        {
            try
            {
                if (_gameModuleView == null)
                {
                    await BelvaTra.UI.Helper.InvokeOnUIAsync2(() =>
                    {
                        if (_gameModuleView == null)
                        {
                            //主要用于页面切换
                            const int iBannerType = (int)EBannerType.GameModule; //Banner下挂2级标签(游戏模块)
                            _gameModuleView = new GameModuleView();
                            Binding bindingVisibility = GetPageDynamicBinding(iBannerType);
                            _gameModuleView.SetBinding(UIElement.VisibilityProperty, bindingVisibility);
                            LivePageBanner?.Children.Add(_gameModuleView);
                        }
                    });
                }

                HandlePcBannerItem(vPcBanner, vKingKongEntrance, vGameLauncher);

                // HandlePcBannerItem queues its list swap to the UI thread, so the view may become
                // visible shortly before its data arrives.
                BannerType = (int)EBannerType.GameModule;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        //Banner内的游戏按钮相关
        public double BannerGameBtnHeight
        {
            get { return _bannerGameBtnHeight; }
            set { SetProperty(ref _bannerGameBtnHeight, value); }
        }

        /// <summary>
        /// Maps the first launcher's game detail into the model the game-center plugin expects. It
        /// also stores BannerGameId and BannerGameType, which later click and impression reports
        /// read. channelId stays 0 when extInfo is null, and IsReserved is true only when isReserve
        /// equals 1.
        /// </summary>
        private void InitGameBusinessMsgInfo(GameRecommend.GameDetailPc game, string btnIconUrl)
        {
            try
            {
                BannerGameId = game.gameId;
                BannerGameType = game.gameType;

                long channelId = 0;
                if (game.extInfo != null)
                    channelId = game.extInfo.channelId;

                GameManageModel appGameInfo = new GameManageModel(){GameType = game.gameType, PostStatus = game.postStatus, IsReserved = (game.isReserve == 1), ApkInfo = game.apkInfo, GameId = game.gameId.ToString(), PackageName = game.adrPackageName, GameName = game.gameName, GameIcon = game.logo, LandingUrl = game.jumpUrl, Channel = channelId.ToString()};
                GameBusinessMsgInfo info = new GameBusinessMsgInfo {InfoSource = GameSource.GameSource_LiveRoomGameBanner, AppGameInfo = appGameInfo, BtnStyle = GBtnStyle.GBtnStyle_BorderBg};

                GameButtonInfo buttonInfo = new GameButtonInfo
                {
                    BtnTextStyle = (int) TextStyle.ESingleLine,
                    BtnFontSize = 16
                };
                // Only a mobile game type gets a download icon, keyed by the Download operation.
                // For other types, or when the URL is blank, the button keeps no image map.
                if (game.gameType == (int) EMobilePcGame.EMobilePcGame_Mobile) //手游才会有下载按钮icon
                {
                    if (!string.IsNullOrWhiteSpace(btnIconUrl))
                    {
                        Dictionary<int, string> btnImageUrlMap = new Dictionary<int, string> {{(int) AppOperateType.AppOperateType_Download, btnIconUrl}};
                        buttonInfo.BtnImageUrlMap = btnImageUrlMap;
                    }
                    else
                    {
                        LogHelper.LogError("btnIconUrl is null.");
                    }
                }

                info.ButtonInfo = buttonInfo;

                // When the module view does not exist yet, gr is null and the plugin receives a
                // null parent collection.
                Grid gr = _gameModuleView?.GameBtnGrid;
                LoadBannerGameBtn(gr, info);
            }
            catch (Exception ex)
            {
                IsShowGameBtn = false;
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Loads the plugin on the TaskService.OneTask scheduler and waits for it. The first
        /// successful call creates the button on the UI thread. Later calls push new game data into
        /// the existing button through SetBusData. If the plugin never loads, the button flag is
        /// left unchanged.
        /// </summary>
        private async void LoadBannerGameBtn(Grid gr, GameBusinessMsgInfo t)
        {
            try
            { 
                await Task.Factory.StartNew(LoadGameCenterModule, CancellationToken.None, TaskCreationOptions.None, TaskService.OneTask);

                if (gameCenterPlugin != null)
                {
                    if (_bannerGameBtn == null)
                    {
                        BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                // Checked again inside the UI callback, because several calls can
                                // queue creation before the first one runs.
                                if (_bannerGameBtn == null && gameCenterPlugin != null)
                                {
                                    var dict = new Dictionary<string, Object>();
                                    dict.Add("LoadGameButtonView", t);
                                    // The data goes under the key "LoadGameButtonView", and the
                                    // plugin returns the created element. A null result leaves
                                    // IsShowGameBtn false.
                                    _bannerGameBtn = gameCenterPlugin.CreateElement(gr?.Children, dict);
                                
                                    // 添加点击事件监听
                                    if (_bannerGameBtn is UserControl bannerGameBtn)
                                        bannerGameBtn.PreviewMouseLeftButtonDown += BannerGameBtn_PreviewMouseLeftButtonDown;
                                
                                    IsShowGameBtn = _bannerGameBtn != null;
                                }
                            }
                            catch (Exception ex)
                            {
                                IsShowGameBtn = false;
                                LogUtils.Error("ExtraBoxs.AnchorRecommend", "LoadGuidGameBtn Exception: " + ex.Message);
                            }
                        });
                    }
                    else
                    {
                        var dict = new Dictionary<string, Object>();
                        // The info is keyed by its full type name, and the existing button goes
                        // under "GameButton", so the plugin updates that control instead of
                        // creating a new one.
                        dict.Add(t.GetType().ToString(), t);
                        dict.Add("GameButton", _bannerGameBtn);
                        gameCenterPlugin.SetBusData(dict);
                        IsShowGameBtn = true;
                    }
                }
            }
            catch (Exception ex)
            {
                IsShowGameBtn = false;
                LogHelper.LogError(ex.Message);
            }
        }
        
        /// <summary>
        /// Reports a click on the banner game button. Asking the plugin for the report name works
        /// through a shared dictionary: after SetBusData the code reads "BtnReportName" back from
        /// the same dictionary, and falls back to an empty string if the entry is absent.
        /// </summary>
        private void BannerGameBtn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                //设置为false，监听的事件可以继续往下传递
                e.Handled = false;

                // The request entry carries the button element so the plugin knows which button's
                // name to return.
                var dict = new Dictionary<string, Object>();
                dict.Add("GetBtnReportName", _bannerGameBtn);
                gameCenterPlugin?.SetBusData(dict);
                string sBtnReportName = "";
                if (dict.ContainsKey("BtnReportName"))
                {
                    sBtnReportName = dict["BtnReportName"].ToString();
                }
                var props = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("button_name", sBtnReportName),
                    new Tuple<string, string>("gameid", BannerGameId.ToString()),
                    new Tuple<string, string>("game_type", BannerGameType.ToString())
                };
                // Page and position come from GetReportEvent, so the click report uses the same
                // context rules as the impression report.
                var (page, position) = Instance.GetReportEvent("游戏按钮");
                WelriTo.ReportEventWithPropParam("click/game_button", "点击游戏按钮", props, page, position);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Blank URLs are logged and dropped. Any other URL is posted on the message bus with a
        /// fixed source name identifying the game module view.
        /// </summary>
        public void PostZalneLin(string sUrl)
        {
            if (string.IsNullOrWhiteSpace(sUrl))
            {
                LogHelper.LogError("sUrl is null.");
                return;
            }

            MsgService.PostMsg(new TelmeTo() {sUrl = sUrl, sSource = "Zenterix.HomePageEx2.GameModuleView"});
        }

        /// <summary>
        /// Example: with bNaviSelected true, sGameName "X", sName "banner" and index 2, the result
        /// is page "首页" and position "X/banner/2". With it false, the result is page "X品类页" and
        /// position "banner/2".
        /// </summary>
        public Tuple<string, string> GetReportEventByIndex(string sName, int index)
        {
            string page = "";
            string position = "";
            if (bNaviSelected)
            {
                page = "首页";
                position = string.Format("{0}/{1}/{2}", sGameName, sName, index);
            }
            else
            {
                page = sGameName + "品类页";
                position = string.Format("{0}/{1}", sName, index);
            }
            return new Tuple<string, string>(page, position);
        }

        /// <summary>
        /// Works like GetReportEventByIndex without the index. With navigation selected, the
        /// position becomes "X/游戏按钮"; otherwise it is just sName.
        /// </summary>
        public Tuple<string, string> GetReportEvent(string sName)
        {
            string page = "";
            string position = "";
            if (bNaviSelected)
            {
                page = "首页";
                position = sGameName + "/" +sName;
            }
            else
            {
                page = sGameName + "品类页";
                position = sName;
            }
            return new Tuple<string, string>(page, position);
        }

        /// <summary>
        /// Sends the show event with the same name lookup and properties as the click handler.
        /// Nothing is reported until the button has been created.
        /// </summary>
        public void ImpressionGameButton()
        {
            if (_bannerGameBtn == null)
                return;
            
            var dict = new Dictionary<string, Object>();
            dict.Add("GetBtnReportName", _bannerGameBtn);
            gameCenterPlugin?.SetBusData(dict);
            string sBtnReportName = "";
            if (dict.ContainsKey("BtnReportName"))
            {
                sBtnReportName = dict["BtnReportName"].ToString();
            }
            var props = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("button_name", sBtnReportName),
                new Tuple<string, string>("gameid", BannerGameId.ToString()),
                new Tuple<string, string>("game_type", BannerGameType.ToString())
            };
            var (page, position) = Instance.GetReportEvent("游戏按钮");
            WelriTo.ReportEventWithPropParam("show/game_button", "曝光游戏按钮", props, page, position);
        }
        
        /// <summary>
        /// Creates the single BigCardPlayer on first use and moves it into gr. Because a WPF
        /// element can sit in only one panel, it is first removed from its current parent Grid. A
        /// call with the Grid it already sits in does nothing, and every exception is swallowed.
        /// </summary>
        public void LoadPlayer(Grid gr)
        {
            try
            {
                if (HyBigCardPlayer == null)
                {
                    HyBigCardPlayer = new BigCardPlayer();
                }

                Grid p = HyBigCardPlayer.Parent as Grid;
                if (p != gr)
                {
                    p?.Children.Remove(HyBigCardPlayer);
                    gr.Children.Add(HyBigCardPlayer);
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Resolves the player loader and core directories and hands them to TeldaVioHelp. It then
        /// reads the debug presenter id, using the default string when none is set. A parse failure
        /// is swallowed and leaves lBigCardDebugPid unchanged.
        /// </summary>
        private void InitPlayerPath()
        {
            try
            {
                string playerCorePath = "";//播放器核心目录
                string playerLoaderPath = "";//播放器加载器目录
                // The ref outputs are assigned before GetPlayLoadDirectoryPath's own try block. So
                // even when that method returns false, the defaults computed there are still
                // passed on.
                GetPlayLoadDirectoryPath(ref playerCorePath, ref playerLoaderPath);
                TeldaVioHelp.Instance.SetPlayLoadDirectoryPath(playerLoaderPath);
                TeldaVioHelp.Instance.SetPlayCoreDllWorkingDirectoryPath(playerCorePath);

                string value = GetDebugString("HomePageBigCardDebugPid", "-9999");
                lBigCardDebugPid = long.Parse(value);
            }
            catch
            {
                // ignored
            }
        }


        /// <summary>
        /// Asks the server for replacement focus cards for one big-card slot and hands the results
        /// to act. When the response fails validation or an exception occurs, the code logs and
        /// returns, so act is never called. act receives null when the server returns no usable
        /// cards.
        /// </summary>
        public void RefreshPcFocusList(int iRefreshPos, Action<int, List<CardInfo>> act)
        {
            List<CardInfo> vBigCardCache = null;
            try
            {
                vBigCardCache = new List<CardInfo>();
                int iExclude = 0;
                if (vBigCardList != null)
                    iExclude += vBigCardList.Count;
                if (vRecommendCardList != null)
                    iExclude += vRecommendCardList.Count;
                if (vCardList != null)
                    iExclude += vCardList.Count;

                // The exclude count is the combined size of the three card lists. It is passed
                // with key -1, and the exposure ids stored under that same key are then sent with
                // the request.
                UpdateExposureIds(-1, iExclude);
                RefreshPcFocusListItemReq req = new RefreshPcFocusListItemReq();
                req.tId = FXService.Instance.UserId();
                req.iRefreshPos = iRefreshPos;
                req.vContext = vHomePageBigCardContext;
                req.mpExtInfo = null;
                req.vExposureId = ReqReportId[-1];

                // Lists every other big card so the server can avoid duplicating cards still on
                // screen. Example: with four big cards and iRefreshPos 1, positions 0, 2 and 3 are
                // sent with their presenter and game ids.
                List<PcFocusItemInfo> vExclude = new List<PcFocusItemInfo>();
                if (vBigCardList != null)
                {
                    int iIndex = 0;
                    foreach (var item in vBigCardList)
                    {
                        if (iIndex != iRefreshPos)
                        {
                            var tmp = new PcFocusItemInfo();
                            tmp.iPos = iIndex;
                            tmp.lId = item.lPresenterId;
                            tmp.iGameId = item.iGameId;
                            vExclude.Add(tmp);
                        }
                        iIndex++;
                    }
                }
                req.vOtherFocusItem = vExclude;

                TafReq req1 = new TafReq();
                req1.reqPack = WupHelper.MakeupPacket<RefreshPcFocusListItemReq>(req, "wupui", "refreshPcFocusListItem");
                req1.OnCallRsp += (TafRsp obj) =>
                {
                    try
                    {
                        if (obj == null || obj.iSuccess != 0 || obj.retCode != 0)
                        {
                            LogHelper.LogError("refreshPcFocusListItem  rsp is Null");
                            return;
                        }

                        RefreshPcFocusListItemRsp rsp = WupHelper.PacketToResp<RefreshPcFocusListItemRsp>(obj.rspPack);

                        if (rsp == null || rsp.vFocusItem == null)
                        {
                            LogHelper.LogError("refreshPcFocusListItem  rsp is Null");
                            return;
                        }

                        // The returned context replaces the stored one, so the next focus request
                        // carries it.
                        vHomePageBigCardContext = rsp.vContext;
                        foreach (PcRecItem item in rsp.vFocusItem)
                        {
                            CardInfo cardInfo = GenerateCardItem(item, 0);
                            if (cardInfo != null)
                            {
                                // Converted cards are marked as big cards and pinned to the
                                // refreshed slot. Items that GenerateCardItem returns as null are
                                // skipped.
                                cardInfo.tBaseInteractData.bBigCard = true;
                                cardInfo.iIndexPos = iRefreshPos;
                                vBigCardCache.Add(cardInfo);
                            }
                        }

                        if (vBigCardCache != null && vBigCardCache.Count > 0)
                        {
                            act(iRefreshPos, vBigCardCache);
                        }
                        else
                        {
                            act(iRefreshPos, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("OnTestLiveListFinish error:" + ex.Message);
                    }
                };
                // The request is asynchronous, and results only arrive through OnCallRsp.
                NetService.Instance.Req(req1);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// exePath is always the loader folder under the app base. workPath starts as the "player"
        /// folder next to the entry assembly's parent directory, for example C:\A\B\app.exe gives
        /// C:\A\player. It switches to the latest player directory when that directory holds the
        /// module DLL. The first three path lookups sit outside the try, so exceptions there reach
        /// the caller.
        /// </summary>
        public bool GetPlayLoadDirectoryPath(ref string workPath, ref string exePath)
        {
            string appBasePath = Path.Combine(FXService.Instance.AppBasePath, "ZenterixPlayerLoader\\");//我们启动的执行文件
            string destFileName = Path.Combine(appBasePath, "hysdkPlayerExternal.exe");
            string tempWorkPath = BelvaTra.Component.Player.PlayerHelper.Instance.GetLatestPlayerDir();
            string temppPath = Path.GetDirectoryName(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
            exePath = appBasePath;
            workPath = Path.Combine(temppPath, "player");
            try
            {
                string playerPath = Path.Combine(tempWorkPath, "hysdkPlayerExternalModule.dll");
                if (File.Exists(playerPath))
                {
                    workPath = tempWorkPath;
                }

                // The loader exe is copied only when missing. The latest player directory is
                // preferred, then the default player folder; if neither has it, nothing is copied
                // and true is still returned.
                if (!File.Exists(destFileName))
                {
                    string currentPlayerSourcePath = Path.Combine(tempWorkPath, "hysdkPlayerExternal.exe"); ;
                    if (File.Exists(currentPlayerSourcePath))
                    {
                        File.Copy(currentPlayerSourcePath, destFileName, true);
                    }
                    else
                    {
                        currentPlayerSourcePath = Path.Combine(temppPath, "player\\hysdkPlayerExternal.exe");
                        if (File.Exists(currentPlayerSourcePath))
                        {
                            File.Copy(currentPlayerSourcePath, destFileName, true);
                        }
                    }
                }

                LogHelper.LogInfo("workPath:" + workPath);
                LogHelper.LogInfo("exePath:" + exePath);
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
                LogHelper.LogInfo("workPath:" + workPath);
                LogHelper.LogInfo("exePath:" + exePath);
            }

            return false;
        }

        public bool bStartHide { get; set; }

        int iRetryTime { get; set; }
        //断开重连
        private void OnWSOpened(object sender, EventArgs e)
        {
            // On reconnect, when no specific game is waiting (iNeedRetryGameId is -1), the whole
            // list is re-requested if iRetryTime is above zero; otherwise the big-card stream is
            // refreshed. When a game is waiting, it is retried only if errors were recorded and it
            // is still the last entered id, and iErrorTime is reset first.
            try
            {
                //断线重连之后
                LogHelper.LogInfo("断线重连..");
                if (iNeedRetryGameId == -1)
                {
                    if (iRetryTime > 0)
                    {
                        LogHelper.LogError($"ws connect, retry time:{iRetryTime}, req live list");
                        ReqHomepageList();
                    }
                    else
                    {
                        RefreshBigCardPlayer();
                    }
                }
                else if(iErrorTime > 0 && iNeedRetryGameId == _lastEnterId)
                {
                    iErrorTime = 0;
                    ReqLivingItem(iNeedRetryGameId, 0, "", true, true);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        // 重置并重试
        public void RetryPlayBigCard()
        {
            // With no retries yet, the code fetches replacement cards for the playing slot and
            // starts on them. Each later call moves to the next cached card, and the player stops
            // once the cache is empty. A zero result from CheckInterval stops the player instead
            // of issuing another refresh; any other result becomes the new refresh tick.
            try
            {
                if (_iBigCardRetryCount == 0)
                {
                    //刷新当前位置的焦点卡
                    var ts1 = DelayTaskHelp.Instance.CheckInterval(_lastRefreshPcFocusListTick, 60000);
                    if (ts1 == 0)
                    {
                        HyNewPlayer.StopPlay();
                        return;
                    }
                    _lastRefreshPcFocusListTick = ts1;
                    RefreshPcFocusList(iBigCardPlayIndex, delegate (int index, List<CardInfo> list)
                    {
                        try
                        {
                            // Late or empty results are ignored, and so are results for a slot
                            // that is no longer playing, since the user may have moved on while
                            // the request was in flight.
                            if (vBigCardList == null || vBigCardList.Count == 0 || vBigCardList.Count < index
                                || list == null || list.Count == 0)
                            {
                                return;
                            }
                            if (index != iBigCardPlayIndex)
                                return;
                            // The slot and list are stored together under the lock, so
                            // GetNextReTryCard never pairs a new list with an old slot.
                            lock(_bigLock)
                            {
                                _iBigCardRetryIndex = index;
                                _bigCardRetryList = list;
                            }
                            //从第一个开始播放
                            ReTryToPlayNext();
                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError(ex.ToString());
                        }
                    });
                }
                else if (!ReTryToPlayNext())
                {
                    //直接停止播放
                    HyNewPlayer.StopPlay();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Clears the tick and the retry count, so the next RetryPlayBigCard takes the refresh
        /// branch again. It also empties the cached cards and iRefreshPlayCount.
        /// </summary>
        public void CleanRetryCache()
        {
            try
            {
                lock (_bigLock)
                {
                    _lastRefreshPcFocusListTick = 0;
                    _iBigCardRetryCount = 0;
                    _bigCardRetryList.Clear();
                    iRefreshPlayCount = 0;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Removes and returns the head of the cached list under the lock, so cards are tried in
        /// server order. Returns null when the list is empty or missing.
        /// </summary>
        private CardInfo GetNextReTryCard()
        {
            try
            {
                lock (_bigLock)
                {
                    if (_bigCardRetryList == null || _bigCardRetryList.Count == 0)
                        return null;
                    var ret = _bigCardRetryList[0];
                    _bigCardRetryList.RemoveAt(0);
                    return ret;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Trace: a refresh returns cards A and B. The first call plays A (count 1); a failure
        /// plays B (count 2); another failure finds the list empty (count 3), returns false, and
        /// the caller stops the player. A slot mismatch returns false before the count changes.
        /// </summary>
        private bool ReTryToPlayNext()
        {
            //返回true刚才播放的正在播放中，false表示播放失败
            try
            {
                if(_iBigCardRetryIndex != iBigCardPlayIndex)
                    return false;
                //播放次数++
                _iBigCardRetryCount++;
                //重新获取cardInfo
                var nextItem = GetNextReTryCard();
                if (nextItem == null)
                {
                    LogHelper.LogInfo($"{_iBigCardRetryCount}, index{iBigCardPlayIndex}, retry fail");
                    return false;
                }
                // 重试
                LogHelper.LogInfo($"{_iBigCardRetryCount}, index{iBigCardPlayIndex}, card pid={nextItem.lPresenterId}");
                // The slot's card data is overwritten with the replacement before play starts, so
                // the UI shows the card actually being played.
                vBigCardList[_iBigCardRetryIndex].SetData(nextItem, true);
                Instance.PlayBigCard(nextItem, 500);
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
            return false;
        }

        public void RefreshBigCardPlayer()
        {
            // Runs on the UI thread and re-requests the stream only when all these hold: a player
            // exists, the play button is hidden, the page is visible, and the main window is
            // visible and not minimized by either the WPF state or the native iconic check. The
            // values are logged on every call.
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                try
                {
                    try
                    {
                        WindowState windowState = FXService.Instance.MainWnd.WindowState;
                        WindowInteropHelper wih = new WindowInteropHelper(FXService.Instance.GetMainWnd());
                        bool iconic = IsIconic(wih.Handle);

                        if (HyNewPlayer != null && !bPlayBtnVisible && bPageVisible && !iconic && windowState != WindowState.Minimized && FXService.Instance.MainWnd.IsVisible)
                        {
                            LogHelper.LogInfo("重新拉取视频流");
                            ReqBigCardLivingInfo(BigCardInfo.lPresenterId);
                        }

                        LogHelper.LogInfo($"HyNewPlayer={HyNewPlayer != null}, BtnVis={!bPlayBtnVisible}, PageVis={bPageVisible}, " +
                            $"bMini={!iconic}, state={!(windowState == WindowState.Minimized)}, MainWnd={FXService.Instance.MainWnd.IsVisible}");
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError(ex.ToString());
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.ToString());
                }
            });
        }

        /// <summary>
        /// Ignores a repeat request for the same pid within 500 ms. For example, pid 7 at tick 1000
        /// then again at 1300 is skipped, but at 1600 it proceeds, and a different pid at 1300 also
        /// proceeds. Otherwise it resets the big-card state, stops the video and sends
        /// getLivingInfo.
        /// </summary>
        public void ReqBigCardLivingInfo(long pid)
        {
            try
            {
                if (Environment.TickCount64 - _lastTickcount < 500 && pid == _lastPid)
                {
                    LogHelper.LogInfo($"重复请求. TickCount64 = {Environment.TickCount64}, _lastTickcount = {_lastTickcount}, pid = {pid}");
                    return;
                }
                LogHelper.LogInfo($"ReqBigCardLivingInfo. pid:{pid} ,cur pid:{lCurBigCardPid}");
                _lastPid = pid;
                _lastTickcount = Environment.TickCount64;
                // Recording the pid before sending lets the callback drop responses that belong to
                // an earlier request.
                lCurBigCardPid = pid;
                eBigCardRoomType = LiveRoomType.kNone;
                // The kStartUpNotAutoPlay state is preserved; any other state is reset to kNormal.
                if (eBigCardState != BigCardLiveStateType.kStartUpNotAutoPlay)
                    eBigCardState = BigCardLiveStateType.kNormal;
                curStreamItem = null;
                StopVideo();
                GetLivingInfoReq livingInfoReq = new GetLivingInfoReq();
                livingInfoReq.tId = FXService.Instance.UserId();
                livingInfoReq.lPresenterUid = pid;
                livingInfoReq.iIpStack = NetService.Instance.GetIPStack();

                TafReq livingInfoTafReq = new TafReq();
                livingInfoTafReq.reqPack = WupHelper.MakeupPacket<GetLivingInfoReq>(livingInfoReq, "solterenui", "getLivingInfo");
                livingInfoTafReq.OnCallRsp = (tafRsp =>
                {
                    try
                    {
                        if (pid != lCurBigCardPid)
                        {
                            LogHelper.LogError($"recv living info, but pid change! pid:{pid} ,cur pid:{lCurBigCardPid}");
                            return;
                        }
                        // A transport failure marks the stream as errored, stops the player and
                        // moves on to the retry path.
                        if (tafRsp.iSuccess != 0)
                        {
                            eBigCardState = BigCardLiveStateType.kStreamError;
                            HyNewPlayer.StopPlay();
                            LogHelper.LogError($"get living info error! iSuccess:{tafRsp.iSuccess}");
                            
                            Instance.RetryPlayBigCard();
                            return;
                        }
                        else
                        {
                            // This retCode zeroes the player area and sets kSecretRoom without
                            // retrying.
                            if (tafRsp.retCode == 905)
                            {
                                vPlayerArea = new System.Windows.Point(0, 0);
                                eBigCardRoomType = LiveRoomType.kSecretRoom;
                            } 
                            else
                            {
                                GetLivingInfoRsp resp = WupHelper.PacketToResp<GetLivingInfoRsp>(tafRsp.rspPack);
                                // A stream is accepted only when the room is live, has a non-empty
                                // stream list, and has a source type other than 10. The bitrate
                                // defaults to 0 when no stream settings are present.
                                if (resp != null && resp.tNotice != null &&
                                    resp.bIsLiving == 1 && resp.tNotice.iSourceType != 10 &&
                                    resp.tNotice.vStreamInfo != null && resp.tNotice.vStreamInfo.Count > 0)
                                {
                                    int bitRate = 0;
                                    if (resp.tStreamSettingNotice != null)
                                    {
                                        bitRate = resp.tStreamSettingNotice.iBitRate;
                                    }
                                
                                    ReqLiveRoomPayLimitInfo(resp.tNotice, bitRate);
                                }
                                else
                                {
                                    vPlayerArea = new System.Windows.Point(0, 0);
                                    // Source type 10 only sets its room type. Every other
                                    // non-playable result marks the room as having no living
                                    // stream and triggers a retry.
                                    if (resp != null && resp.tNotice != null &&
                                        resp.tNotice.iSourceType == 10)
                                    {
                                        eBigCardRoomType = LiveRoomType.kJiaoYouRoom;
                                    }
                                
                                    else
                                    {
                                        eBigCardRoomType = LiveRoomType.kNoLivingStream;
                                        Instance.RetryPlayBigCard();
                                    }
                                }
                            }
                        }
                        LogHelper.LogInfo($"handle living info, pid:{pid}, room type:{eBigCardRoomType}");
                        
                    }
                    catch (Exception ex)
                    {
                        // An exception while handling the response is treated the same as a stream
                        // error.
                        eBigCardState = BigCardLiveStateType.kStreamError;
                        
                        Instance.RetryPlayBigCard();
                        LogHelper.LogError("exception=>" + ex.ToString());
                    }
                });
                NetService.Instance.Req(livingInfoTafReq);

                LogHelper.LogInfo($"get living info pid:{pid}");
            }
            catch (Exception ex)
            {
                // A failure while building or sending the request also marks the stream as errored
                // and retries.
                eBigCardState = BigCardLiveStateType.kStreamError;
                
                Instance.RetryPlayBigCard();
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }
    }
}
