/*
 * Holds the ranking panel's data in one shared view model: titles, plus a name, an item list and
 * an icon for each of three ranks. GetPcMainPageRankList sends a single request, and
 * OnGetPcMainPageRankListRsp handles the reply. The reply handler checks the status codes, takes
 * any non-blank rank names, and uses two handlers to build up to five GameRankItem objects per
 * list into new collections. The handlers register each game with GamesManager and fetch its logo
 * through ImageDownLoadHelper, whose callback sets the item's icon and, for rank 1, the list's
 * icon. The reply handler always publishes its collections, even empty ones, and then sets
 * ShowRecommendPage on GameVm.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media.Imaging;
using AdxServer;
using GameRecommend;
using BelvaTra;
using BelvaTra.Management;
using BelvaTra.Net;
using BelvaTra.UI;
using Zenterix.GameCenter.GameAdvertise;
using Zenterix.GameCenter.GamePage.ViewModel;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.View.GameRank.Model;
using ShareGameCenterMsg;
using Wup;

namespace Zenterix.GameCenter.View.GameRank.ViewModel
{
    internal class GameRankVm : ViewModelBase
    {
        /// <summary>
        /// The view and its click handlers read this single instance. Lazy creates it on first
        /// access, and in its default mode only one thread runs the factory.
        /// </summary>
        public static GameRankVm Instance => Lazy.Value;

        private static readonly Lazy<GameRankVm> Lazy = new Lazy<GameRankVm>(() =>
            new GameRankVm());

        public GameRankVm()
        {
        }

        /// <summary>
        /// 榜单标题
        /// </summary>
        private string _title = "榜单速递";
        public string Title
        {
            get => _title;
            // The Set call raises its change under the name "Title".
            set => Set("Title", ref _title, value);
        }

        /// <summary>
        /// 榜单副标题
        /// </summary>
        private string _subTitle = "精选内容，一睹为快";
        public string SubTitle
        {
            get => _subTitle;
            // The Set call raises its change under the name "SubTitle".
            set => Set("SubTitle", ref _subTitle, value);
        }

        /// <summary>
        /// 榜单模块标题
        /// </summary>
        /// <param name="title"></param>
        /// <param name="subTitle"></param>
        public void InsertTitle(string title, string subTitle)
        {
            // A blank argument keeps the current value, which starts as the field default, so a
            // caller can update just one of the titles.
            if (!string.IsNullOrWhiteSpace(title))
            {
                Title = title;
            }

            if (!string.IsNullOrWhiteSpace(subTitle))
            {
                SubTitle = subTitle;
            }
        }

        /// <summary>
        /// 游戏卡片活动标签是否换行
        /// </summary>
        private bool _gameEventTagWrap = false;
        public bool GameEventTagWrap
        {
            get => _gameEventTagWrap;
            set => SetProperty(ref _gameEventTagWrap, value);
        }

        /// <summary>
        /// 精选榜名称
        /// </summary>
        private string _hotGameRankName = "精选榜";
        public string HotGameRankName
        {
            get => _hotGameRankName;
            set => SetProperty(ref _hotGameRankName, value);
        }

        /// <summary>
        /// 精选榜列表
        /// </summary>
        private ObservableCollection<GameRankItem> _hotGameRankList = new ObservableCollection<GameRankItem>();
        public ObservableCollection<GameRankItem> HotGameRankList
        {
            get => _hotGameRankList;
            set => SetProperty(ref _hotGameRankList, value);
        }

        /// <summary>
        /// 精选榜icon
        /// </summary>
        private BitmapImage _hotGameRankIcon;
        public BitmapImage HotGameRankIcon
        {
            get => _hotGameRankIcon;
            set => SetProperty(ref _hotGameRankIcon, value);
        }

        /// <summary>
        /// 小游戏榜名称
        /// </summary>
        private string _miniGameRankName = "小游戏榜";
        public string MiniGameRankName
        {
            get => _miniGameRankName;
            set => SetProperty(ref _miniGameRankName, value);
        }

        /// <summary>
        /// 小游戏榜列表
        /// </summary>
        private ObservableCollection<GameRankItem> _miniGameRankList = new ObservableCollection<GameRankItem>();
        public ObservableCollection<GameRankItem> MiniGameRankList
        {
            get => _miniGameRankList;
            set => SetProperty(ref _miniGameRankList, value);
        }

        /// <summary>
        /// 小游戏榜icon
        /// </summary>
        private BitmapImage _miniGameRankIcon;
        public BitmapImage MiniGameRankIcon
        {
            get => _miniGameRankIcon;
            set => SetProperty(ref _miniGameRankIcon, value);
        }

        /// <summary>
        /// 页游榜名称
        /// </summary>
        private string _webGameRankName = "页游榜";
        public string WebGameRankName
        {
            get => _webGameRankName;
            set => SetProperty(ref _webGameRankName, value);
        }

        /// <summary>
        /// 页游榜列表
        /// </summary>
        private ObservableCollection<GameRankItem> _webGameRankList = new ObservableCollection<GameRankItem>();
        public ObservableCollection<GameRankItem> WebGameRankList
        {
            get => _webGameRankList;
            set => SetProperty(ref _webGameRankList, value);
        }

        /// <summary>
        /// 页游榜icon
        /// </summary>
        private BitmapImage _webGameRankIcon;
        public BitmapImage WebGameRankIcon
        {
            get => _webGameRankIcon;
            set => SetProperty(ref _webGameRankIcon, value);
        }

        /// <summary>
        /// Builds a new device descriptor for every request, carrying the id from
        /// Utils.GetDeviceID.
        /// </summary>
        private PCWebDevice GetPcWebDevice()
        {
            return  new PCWebDevice
            {
                deviceId = Utils.GetDeviceID(),
                type = 8,
            };
        }

        /// <summary>
        /// 拉取榜单数据
        /// </summary>
        public void GetPcMainPageRankList()
        {
            try
            {
                // The request carries the user id from FXService and the device descriptor. It is
                // packed for the GameBizUI getPcMainPageRankList call, and the reply goes to
                // OnGetPcMainPageRankListRsp.
                var req = new GetPcMainPageRankListReq
                {
                    userId = FXService.Instance.UserId(true),
                    version = 3,
                    tPCWebDevice = GetPcWebDevice()
                };
                var tafReq = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "GameBizUI", "getPcMainPageRankList"),
                    OnCallRsp = OnGetPcMainPageRankListRsp
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception ex)
            {
                // If building the request throws, the error is logged and the lists stay as they
                // are, because only the reply handler replaces them.
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// 处理榜单数据回包
        /// </summary>
        /// <param name="obj"></param>
        private void OnGetPcMainPageRankListRsp(TafRsp obj)
        {
            // The new collections are created before the try block so that the finally block can
            // always publish them. After any early return they are still empty.
            var tempHotGameRankList = new ObservableCollection<GameRankItem>();
            var tempMiniGameRankList = new ObservableCollection<GameRankItem>();
            var tempWebGameRankList = new ObservableCollection<GameRankItem>();
            try
            {
                // Checks run in this order: call success with a packet, a decoded response, the
                // call's return code, then the response's own code. Each failure logs and returns,
                // and the finally block still runs.
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"getPcMainPageRankList fail, obj.iSuccess:{obj.iSuccess}, obj.rspPack is null");
                    return;
                }

                var rsp = WupHelper.PacketToResp<GetPcMainPageRankListRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogHelper.LogError($"getPcMainPageRankList fail, rsp is null");
                    return;
                }

                if (obj.retCode != 0)
                {
                    LogHelper.LogError($"getPcMainPageRankList fail, obj.retCode:{obj.retCode}");
                    return;
                }

                if (rsp.code != 0)
                {
                    LogHelper.LogError($"getPcMainPageRankList fail, rsp.code:{rsp.code}, rsp.message:{rsp.message}");
                    return;
                }

                // The first, second and third names go to the hot, mini game and web game lists. A
                // blank name keeps the earlier name, which starts as the field default.
                if (!string.IsNullOrWhiteSpace(rsp.firstRankName))
                {
                    HotGameRankName = rsp.firstRankName;
                }
                if (!string.IsNullOrWhiteSpace(rsp.secondRankName))
                {
                    MiniGameRankName = rsp.secondRankName;
                }
                if (!string.IsNullOrWhiteSpace(rsp.thirdRankName))
                {
                    WebGameRankName = rsp.thirdRankName;
                }

                var infoStr = $"getPcMainPageRankList finish, rsp.firstRankName:{rsp.firstRankName}, rsp.secondRankName:{rsp.secondRankName}, rsp.thirdRankName:{rsp.thirdRankName}";
                // A missing or empty list is logged and its collection stays empty, but the other
                // lists are still handled.
                if (rsp.hotList == null || rsp.hotList.Count <= 0)
                {
                    LogHelper.LogError("getPcMainPageRankList fail, rsp hotList not data.");
                }
                else
                {
                    RankGameInfoHandler(rsp.hotList, tempHotGameRankList, GameRankTypeEnum.HotGameRank);
                    infoStr += $", rsp.hotList.Count:{rsp.hotList.Count}";
                }

                if (rsp.miniGameList == null || rsp.miniGameList.Count <= 0)
                {
                    LogHelper.LogError("getPcMainPageRankList fail, rsp miniGameList not data.");
                }
                else
                {
                    // Mini game entries have their own item type, so they go through a separate
                    // handler that also builds ad data.
                    MiniGameRankInfoHandler(rsp.miniGameList, tempMiniGameRankList);
                    infoStr += $", rsp.miniGameList.Count:{rsp.miniGameList.Count}";
                }

                if (rsp.webList == null || rsp.webList.Count <= 0)
                {
                    LogHelper.LogError("getPcMainPageRankList fail, rsp webList not data.");
                }
                else
                {
                    RankGameInfoHandler(rsp.webList, tempWebGameRankList, GameRankTypeEnum.WebGameRank);
                    infoStr += $", rsp.webList.Count:{rsp.webList.Count}";
                }

                LogHelper.LogInfo(infoStr);
            }
            catch (Exception ex)
            {
                // The handlers catch their own exceptions, so an exception here comes from the
                // checks or the name updates. It is logged, and the finally block still runs.
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                // The list properties are replaced with the new collections rather than having
                // items added to the old ones, so a failed reply clears any lists shown before.
                HotGameRankList = tempHotGameRankList;
                MiniGameRankList = tempMiniGameRankList;
                WebGameRankList = tempWebGameRankList;

                // The recommend page is shown after every reply, whatever its outcome.
                GameVm.Instance.ShowRecommendPage = true;
            }
        }

        /// <summary>
        /// Turns at most the first five server entries into items with RankNum 1 to 5. With eight
        /// entries, items 1 to 5 are added and the loop breaks when rank reaches 6. If an exception
        /// occurs, it is logged and the items added so far stay in tempLists.
        /// </summary>
        private void RankGameInfoHandler(List<PcMainPageRankGameInfo> lists, ObservableCollection<GameRankItem> tempLists, GameRankTypeEnum rankType)
        {
            try
            {
                var rank = 1;
                foreach (var item in lists)
                {
                    if (rank > 5)
                    {
                        break;
                    }
                    var info = new GameRankItem
                    {
                        RankType = rankType,
                        GameId = item.gameId,
                        GameName = item.gameName,
                        GameDesc = item.gameIntro,
                        RankNum = rank
                    };

                    var sMd5 = ImageDownLoadHelper.GetUrlMd5(item.logo, 150, 0);
                    // rank is declared outside the loop and changes with each item, so the
                    // callback captures a copy for this item. A callback that ran later would
                    // otherwise see a later value.
                    var itemRank = rank;
                    ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sMd5, item.logo, 150, 0, (key, image) =>
                    {
                        // Results under any other key are ignored. The callback writes into this
                        // same item object, which may already be in a published list. For the hot
                        // and web lists, the rank 1 logo also becomes the list icon; other rank
                        // types have no case.
                        if (key == sMd5)
                        {
                            info.GameIcon = image;
                            if (itemRank == 1)
                            {
                                switch (rankType)
                                {
                                    case GameRankTypeEnum.HotGameRank:
                                        HotGameRankIcon = image;
                                        break;
                                    case GameRankTypeEnum.WebGameRank:
                                        WebGameRankIcon = image;
                                        break;
                                }
                            }
                        }
                    });

                    // isReserve 1 maps to IsReserved true, and the numeric game id is stored as a
                    // string.
                    var model = new GameManageModel
                    {
                        GameType = item.gameType,
                        PostStatus = item.postStatus,
                        IsReserved = item.isReserve == 1,
                        ApkInfo = item.apkInfo,
                        GameId = item.gameId.ToString(),
                        GameEventTag = item.actName,
                        PackageName = item.adrPackageName,
                        GameName = item.gameName,
                        GameIcon = item.logo,
                        LandingUrl = item.jumpUrl,
                    };

                    // AddGame's return value becomes AppGameInfo. The view's click handlers and
                    // impression reports read it, including its PackageName.
                    info.AppGameInfo = GamesManager.Instance.AddGame(model);
                    tempLists.Add(info);

                    rank++;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same five-item cap and rank numbering as RankGameInfoHandler, and also gives
        /// each mini game item a MiniGameInfo for ad handling.
        /// </summary>
        private void MiniGameRankInfoHandler(List<MiniGameRankItem> lists, ObservableCollection<GameRankItem> tempLists)
        {
            try
            {
                var rank = 1;
                foreach (var item in lists)
                {
                    if (rank > 5)
                    {
                        break;
                    }
                    var info = new GameRankItem
                    {
                        RankType = GameRankTypeEnum.MiniGameRank,
                        GameName = item.sName,
                        GameDesc = item.sDesc,
                        RankNum = rank
                    };

                    var sMd5 = ImageDownLoadHelper.GetUrlMd5(item.sIcon, 150, 0);
                    // As in RankGameInfoHandler, the callback captures a copy of rank and ignores
                    // any other key; the rank 1 logo sets MiniGameRankIcon.
                    var itemRank = rank;
                    ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sMd5, item.sIcon, 150, 0, (key, image) =>
                    {
                        if (key == sMd5)
                        {
                            info.GameIcon = image;
                            if (itemRank == 1)
                            {
                                MiniGameRankIcon = image;
                            }
                        }
                    });

                    // An iIsAd value of 1 marks an ad entry. Index stores the 1-based position as
                    // a string, so the third item gets "3".
                    var isAd = item.iIsAd == 1;
                    var gameId = "";
                    var mgAdInfo = new MiniGameInfo();
                    mgAdInfo.IsAd = isAd;
                    mgAdInfo.Index = rank.ToString();
                    // An entry without tRetMiniProgram is still added, with an empty game id and
                    // ad data that holds only IsAd and Index.
                    if (item.tRetMiniProgram == null)
                    {
                        LogHelper.LogError("MiniGameRankInfoHandler error, tRetMiniProgram is null.");
                    }
                    else
                    {
                        gameId = item.tRetMiniProgram.miniGameId;
                        mgAdInfo.Id = item.tRetMiniProgram.id;
                        mgAdInfo.MiniGameId = gameId;
                        mgAdInfo.Extra = item.tRetMiniProgram.extra;
                        mgAdInfo.LandingUrl = item.tRetMiniProgram.landingUrl;
                        mgAdInfo.SdkConf = item.tRetMiniProgram.sdkConf;
                        mgAdInfo.TraceId = item.tRetMiniProgram.traceid;
                        mgAdInfo.TemplateId = item.tRetMiniProgram.templateId;
                        // ElementId is copied only when the element object exists; otherwise it is
                        // left unset.
                        if (item.tRetMiniProgram.element != null)
                        {
                            mgAdInfo.ElementId = item.tRetMiniProgram.element.elementId;
                        }
                    }

                    // The mini game model sets only the type, id, name and icon, with no package
                    // name.
                    var model = new GameManageModel
                    {
                        GameType = (int)GameTypeEnum.MiniGame,
                        GameId = gameId,
                        GameName = item.sName,
                        GameIcon = item.sIcon,
                    };

                    info.AppGameInfo = GamesManager.Instance.AddGame(model);
                    info.MiniGameAdInfo = mgAdInfo;

                    // The SDK config is reported only for ad entries that have program data, and
                    // only after the ad data is filled in.
                    if (item.tRetMiniProgram != null && isAd)
                    {
                        GameAdvManager.Instance.SendReportSdkConfigToAdvertise(mgAdInfo);
                    }

                    tempLists.Add(info);

                    rank++;
                    LogHelper.LogInfo($"mini game handle finish, v.iIsAd:{item.iIsAd}, v.sName:{item.sName}, v.sId:{item.sId}");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
