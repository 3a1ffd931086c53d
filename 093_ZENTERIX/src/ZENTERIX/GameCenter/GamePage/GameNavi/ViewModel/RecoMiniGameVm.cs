using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using AD;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UI;
using GameRecommend;
using ShareGameCenterMsg;
using Wup;
using Zenterix.GameCenter.GamePage.GameNavi.MyGame.Model;
using Zenterix.GameCenter.Helpers;

namespace Zenterix.GameCenter.GamePage.GameNavi.ViewModel
{
    /// <summary>
    /// The mini games recommended under "my games" in the left navigation.
    /// </summary>
    internal class RecoMiniGameVm : ViewModelBase
    {
        private const int RecommendCount = 3;

        private static readonly Lazy<RecoMiniGameVm> Lazy = new Lazy<RecoMiniGameVm>(() => new RecoMiniGameVm());

        public static RecoMiniGameVm Instance => Lazy.Value;

        private ObservableCollection<MyGameInfo> _gameNaviList = new ObservableCollection<MyGameInfo>();

        public ObservableCollection<MyGameInfo> GameNaviList
        {
            get { return _gameNaviList; }
            set { SetProperty(ref _gameNaviList, value); }
        }

        internal static GetRecommandGameListReq BuildRequest()
        {
            return new GetRecommandGameListReq { tId = FXService.Instance.UserId(true), iCount = RecommendCount };
        }

        public void GetRecommendGameList()
        {
            try
            {
                NetService.Instance.Req(new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(BuildRequest(), "GameBizUI", "getRecommandGameList"),
                    OnCallRsp = OnGetRecommendGameListRsp
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void OnGetRecommendGameListRsp(TafRsp obj)
        {
            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"getRecommandGameList fail, obj.iSuccess:{obj.iSuccess}");
                    return;
                }

                var rsp = WupHelper.PacketToResp<GetRecommandGameListRsp>(obj.rspPack);
                if (rsp?.vRankList == null)
                {
                    LogHelper.LogError("getRecommandGameList fail, rsp is null");
                    return;
                }

                GameNaviList = new ObservableCollection<MyGameInfo>(ToGameList(rsp.vRankList));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal static List<MyGameInfo> ToGameList(List<MiniGameRankItem> items)
        {
            var list = new List<MyGameInfo>();
            var index = 1;
            foreach (var item in items)
            {
                if (item.tRetMiniProgram == null)
                    continue;
                var program = item.tRetMiniProgram;
                var miniGame = new MiniGameInfo
                {
                    Id = program.id,
                    MiniGameId = program.miniGameId,
                    LandingUrl = program.landingUrl,
                    SdkConf = program.sdkConf,
                    Extra = program.extra,
                    TraceId = program.traceid,
                    TemplateId = program.templateId,
                    ElementId = program.element?.elementId ?? 0,
                    IsAd = item.iIsAd == 1,
                    Index = index.ToString()
                };
                var info = new MyGameInfo
                {
                    GameName = item.sName,
                    MiniGameAdInfo = miniGame,
                    AppGameInfo = GamesManager.Instance.AddGame(new GameManageModel
                    {
                        GameType = (int)GameTypeEnum.MiniGame,
                        GameId = program.miniGameId,
                        GameName = item.sName,
                        GameIcon = item.sIcon,
                        LandingUrl = program.landingUrl
                    })
                };
                var sMd5 = ImageDownLoadHelper.GetUrlMd5(item.sIcon, 80, 0);
                ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sMd5, item.sIcon, 80, 0, (key, image) =>
                {
                    if (key == sMd5)
                        info.GameIcon = image;
                });
                list.Add(info);
                index++;
            }
            return list;
        }
    }
}
