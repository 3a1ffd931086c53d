/*
 * Holds the banner list and current selection shared by the banner view, loads the list from the
 * server and reports impressions and clicks. GetPcMainPageBannerList sends a WUP request whose
 * callback builds at most four GameBannerInfo entries, starts their icon and cover downloads, then
 * publishes the list and selects its first entry. BannerPageChange and BannerPageChangeByTimer
 * move the selection by clearing every IsSelected flag and setting it on the chosen entry; the
 * timer path relies on each entry's Index matching its list position. The report methods send
 * events through WelriTo, adding url and game_type only for entries that have AppGameInfo.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GameRecommend;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using Zenterix.GameCenter.View.GameBanner.Converter;
using Zenterix.GameCenter.View.GameBanner.Model;
using ShareGameCenterMsg;
using Wup;

namespace Zenterix.GameCenter.View.GameBanner.ViewModel
{
    /// <summary>
    /// 游戏卡片的Vm
    /// </summary>
    internal class GameBannerVm : ViewModelBase
    {
        #region 单例
        /// <summary>
        /// Lazy creates the single shared instance the first time Instance is read.
        /// </summary>
        private static readonly Lazy<GameBannerVm> Lazy = new Lazy<GameBannerVm>(()=>new GameBannerVm());
        public static GameBannerVm Instance => Lazy.Value;
        #endregion

        // 选中的Banner
        private GameBannerInfo _selectedBanner;
        
        
        #region Data
        /// <summary>
        /// 游戏卡片列表
        /// </summary>
        private ObservableCollection<GameBannerInfo> _gameList = new ObservableCollection<GameBannerInfo>();
        public ObservableCollection<GameBannerInfo> GameList
        {
            get => _gameList;
            // The response handler replaces the whole list instead of editing it in place, so
            // bindings see a property change rather than collection changes.
            set => SetProperty(ref _gameList, value);
        }
        
        public GameBannerInfo SelectedBanner
        {
            get => _selectedBanner;
            // Setting this alone does not mark IsSelected; callers set that flag on the entry
            // themselves.
            set => SetProperty(ref _selectedBanner, value);
        }
        #endregion

        /// <summary>
        /// 手动切换banner页面
        /// </summary>
        /// <param name="info"></param>
        /// <param name="needReport"></param>
        public void BannerPageChange(GameBannerInfo info, bool needReport = true)
        {
            try
            {
                // Clearing every flag first leaves at most one entry marked as selected.
                foreach (var item in GameList)
                {
                    item.IsSelected = false;
                }
                SelectedBanner = info;
                // A null info leaves SelectedBanner null, and the resulting exception is caught
                // and logged.
                SelectedBanner.IsSelected = true;
                // Manual switches report an impression; timer switches pass false to skip it.
                if (needReport)
                {
                    // 上报
                    ImpressionBanner(info);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 轮播定时切换banner页面
        /// </summary>
        public void BannerPageChangeByTimer()
        {
            try
            {
                // Example with four banners: a selection with Index 3 gives 4, which wraps to 0;
                // with nothing selected, the first banner is chosen.
                var index = 0;
                if (SelectedBanner is not null)
                    index = SelectedBanner.Index + 1;
                if (index >= GameList.Count)
                    index = 0;
                    
                // An empty list makes this indexer throw; the exception is caught and logged
                // below.
                var bannerInfo = GameList[index];
                if (bannerInfo is null)
                {
                    LogHelper.LogError("info is null.");
                    return;
                }
                // Uses the same selection path as a hover switch, but without an impression
                // report.
                BannerPageChange(bannerInfo, false);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #region Report数据上报
        /// <summary>
        /// 曝光游戏Banner
        /// </summary>
        /// <param name="it"></param>
        public void ImpressionBanner(GameBannerInfo it)
        {
            // There is no try/catch here, so a null entry throws to the caller; both callers,
            // BannerPageChange and the view's visibility handler, catch and log it.
            var properties = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("gameid", it.GameId.ToString()), 
                    new Tuple<string, string>("label", it.TagName),
                    new Tuple<string, string>("gamename", it.GameName),
                };
            // The url is TelmeTo for activity pages and the game's GameUrl otherwise, and it is
            // sent only when AppGameInfo is present; the other report methods follow the same
            // rule.
            if (it.AppGameInfo != null)
            {
                var gameUrl = it.TelmeTo;
                if (!it.IsActivityPage)
                    gameUrl = it.AppGameInfo.GameUrl;
                properties.Add(new Tuple<string, string>("url", gameUrl));
                properties.Add(new Tuple<string, string>("game_type", ((int)it.AppGameInfo.GameType).ToString()));
            }
            
            WelriTo.ReportEventWithPropParam("show/gamecenter_banner", "曝光游戏banner", properties, "游戏厅",
                "推荐/左上角banner卡片");
        }

        /// <summary>
        /// 曝光游戏banner相关卡片（缩略图）
        /// </summary>
        public void ImpressionBannerItem()
        {
            try
            {
                // A null list ends the method without a report.
                if (GameList is null) return;
                // Works on a snapshot copy of the list.
                var items = GameList.ToList();
                var list = new List<GameReportJson>();
                foreach (var it in items)
                {
                    // Each thumbnail becomes one JSON object, and all of them are serialized into
                    // the single content_list property of one event.
                    var json = new GameReportJson()
                    {
                        gameid = it.GameId,
                        indexpos = it.Index,
                        gamename = it.GameName
                    };
                    if (it.AppGameInfo != null)
                    {
                        var gameUrl = it.TelmeTo;
                        if (!it.IsActivityPage)
                            gameUrl = it.AppGameInfo.GameUrl;
                        json.url = gameUrl;
                        json.gametype = (int)it.AppGameInfo.GameType;
                    }

                    list.Add(json);
                }
                // An empty list sends no event.
                if (list.Count <= 0) return;
                    
                var content_list = System.Text.Json.JsonSerializer.Serialize(list);
                var propertyList = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("content_list", content_list),
                    };
                WelriTo.ReportEventWithPropParam("show/related_gamecenter_banner",
                    "曝光游戏banner相关卡片（缩略图）", propertyList, "游戏厅",
                    "推荐/左上角banner卡片");
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 点击游戏banner相关卡片（缩略图）
        /// </summary>
        /// <param name="it"></param>
        public void ClickBannerItem(GameBannerInfo it)
        {
            
            // Unlike ClickBanner, this report carries indexpos instead of label and area.
            var properties = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("gameid", it.GameId.ToString()), 
                    new Tuple<string, string>("indexpos", it.Index.ToString()),
                    new Tuple<string, string>("gamename", it.GameName),
                };
            
            if (it.AppGameInfo != null)
            {
                var gameUrl = it.TelmeTo;
                if (!it.IsActivityPage)
                    gameUrl = it.AppGameInfo.GameUrl;
                properties.Add(new Tuple<string, string>("url", gameUrl));
                properties.Add(new Tuple<string, string>("game_type", ((int)it.AppGameInfo.GameType).ToString()));
            }
            
            WelriTo.ReportEventWithPropParam("click/related_gamecenter_banner", "点击游戏banner相关卡片（缩略图）", properties, "游戏厅",
                "推荐/左上角banner卡片");
        }
        
        /// <summary>
        /// 点击游戏banner
        /// </summary>
        /// <param name="it"></param>
        /// <param name="area">区域：button，banner，button_background</param>
        /// <param name="btnName"></param>
        public void ClickBanner(GameBannerInfo it, string area, string btnName = "")
        {
            // A button click with no button name is dropped entirely, so BannerGameBtn_Clicked
            // reports nothing when the handler returns an empty name.
            if (area == "button" && string.IsNullOrEmpty(btnName)) return;
            
            var properties = new List<Tuple<string, string>>()
                {
                    new Tuple<string, string>("gameid", it.GameId.ToString()), 
                    new Tuple<string, string>("label", it.TagName),
                    new Tuple<string, string>("area", area),
                    new Tuple<string, string>("gamename", it.GameName),
                };
            if (it.AppGameInfo != null)
            {
                var gameUrl = it.TelmeTo;
                if (!it.IsActivityPage)
                    gameUrl = it.AppGameInfo.GameUrl;
                properties.Add(new Tuple<string, string>("url", gameUrl));
                properties.Add(new Tuple<string, string>("game_type", ((int)it.AppGameInfo.GameType).ToString()));
            }
            // button_name is added only when one is given, so "banner" area reports carry no
            // button name.
            if(!string.IsNullOrEmpty(btnName))
                properties.Add(new Tuple<string, string>("button_name", btnName));
            WelriTo.ReportEventWithPropParam("click/gamecenter_banner", "点击游戏banner", properties, "游戏厅",
                "推荐/左上角banner卡片");
        }
        #endregion

        #region WUP协议请求
        /// <summary>
        /// 获取Banner列表
        /// </summary>
        public void GetPcMainPageBannerList()
        {
            try
            {
                var req = new GetPcMainPageBannerListReq()
                {
                    userId = FXService.Instance.UserId(true),
                    version = 3
                };
                // The call is asynchronous: the reply is handled in OnGetPcMainPageBannerListRsp,
                // which replaces GameList, and nothing is returned here.
                var tafReq = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(req, "GameBizUI", "getPcMainPageBannerList"),
                    OnCallRsp = new Action<TafRsp>(OnGetPcMainPageBannerListRsp)
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        
        /// <summary>
        /// 获取Banner列表响应
        /// </summary>
        /// <param name="obj"></param>
        private void OnGetPcMainPageBannerListRsp(TafRsp obj)
        {
            // The list is built locally and assigned in finally, so every failure path below still
            // publishes it, whether empty or partly filled.
            var gameList = new ObservableCollection<GameBannerInfo>();
            try
            {
                // The checks run in order: transport success and packet, decoded response,
                // retCode, then the response's own code and list. The first check that fails logs
                // and returns.
                if(obj.iSuccess != 0 || obj.rspPack is null)
                {
                    LogHelper.LogError($"getPcMainPageBannerList fail, obj.iSuccess:{obj.iSuccess}, obj.rspPack is null");
                    return;
                }
                
                // Decodes the packet into the typed response; a null result is treated as a
                // failure.
                var rsp = WupHelper.PacketToResp<GetPcMainPageBannerListRsp>(obj.rspPack);
                
                if(rsp is null)
                {
                    LogHelper.LogError($"getPcMainPageBannerList fail, rsp is null");
                    return;
                }

                if (obj.retCode != 0)
                {
                    LogHelper.LogError($"getPcMainPageBannerList fail, obj.retCode:{obj.retCode}");
                    return;
                }
                
                if (rsp.code != 0)
                {
                    LogHelper.LogError($"getPcMainPageBannerList fail, rsp.code:{rsp.code}, rsp.message:{rsp.message}");
                    return;
                }

                if (rsp.list is null || rsp.list.Count <= 0)
                {
                    LogHelper.LogError($"getPcMainPageBannerList fail, rsp list not data.");
                    return;
                }

                var index = 0;
                // Returning inside the loop at the fifth entry leaves the try early and skips the
                // finish log, but the finally block still publishes the four entries already
                // built.
                foreach (var it in rsp.list)
                {
                    //最多4个
                    if (index == 4) return;
                    // index++ stores the value before incrementing, so entries get 0, 1, 2, 3 in
                    // list order, which the timer's wrap-around relies on.
                    var info = new GameBannerInfo
                    {
                        GameId = it.gameId,
                        GameName = it.gameName,
                        RecommendText = it.recommendText,
                        TagName = it.subscript,
                        Index = index++,
                    };
                    //游戏图标
                    var sMd5 = ImageDownLoadHelper.GetUrlMd5(it.logoUrl, 80, 0);
                    
                    // The download is asynchronous; the callback sets the icon only when the key
                    // it receives matches this entry's hash.
                    ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sMd5, it.logoUrl, 80, 0, (key, image) =>
                    {
                        if (key == sMd5)
                        {
                            info.GameIcon = image;
                        }
                    });
                    //游戏背景
                    var sImageMd5 = ImageDownLoadHelper.GetUrlMd5(it.mainPicUrl, 0, 0);
                    
                    // The cover follows the same pattern and is assigned through CoverImage's
                    // SetProperty setter once the download completes.
                    ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sImageMd5, it.mainPicUrl, 0, 0, (key, image) =>
                    {
                        if (key == sImageMd5)
                        {
                            info.CoverImage = image;
                        }
                    });

                    // Type 1 is treated as an activity page; every other type is built as a game
                    // entry.
                    var isActivityPage = it.type == 1;
                    info.IsActivityPage = isActivityPage;
                    
                    if (isActivityPage)
                    {
                        //TelmeTo活动页跳转
                        if (string.IsNullOrWhiteSpace(it.jumpUrl))
                        {
                            // A blank jumpUrl is only logged; the entry is still added with that
                            // value.
                            LogHelper.LogError($"getPcMainPageBannerList fail, jumpUrl is null");
                        }

                        info.TelmeTo = it.jumpUrl;
                    }
                    else
                    {
                        var gameInfo = new GameManageModel()
                        {
                            GameType = it.gameType,
                             PostStatus = it.postStatus,
                             IsReserved = it.isReserve == 1,
                            ApkInfo = it.apkInfo,
                            GameId = it.gameId.ToString(),
                            GameEventTag = it.actName,
                            PackageName = it.adrPackageName,
                            GameName = it.gameName,
                            GameIcon = it.logoUrl,
                            LandingUrl = it.jumpUrl
                        };
                        // Only non-activity entries get AppGameInfo here, from
                        // GamesManager.AddGame; the click handlers and report methods read it.
                        info.AppGameInfo = GamesManager.Instance.AddGame(gameInfo);
                    }

                    gameList.Add(info);
                }
                LogHelper.LogInfo($"getPcMainPageBannerList finish, rsp.list.Count:{rsp.list.Count}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                // Runs after success, an early return or an exception alike. When the new list is
                // non-empty its first entry is selected; otherwise SelectedBanner keeps its
                // earlier value.
                GameList = gameList;
                if (GameList.Count > 0)
                {
                    SelectedBanner = GameList[0];
                    SelectedBanner.IsSelected = true;
                }
            }
        }
        #endregion
    }
}
