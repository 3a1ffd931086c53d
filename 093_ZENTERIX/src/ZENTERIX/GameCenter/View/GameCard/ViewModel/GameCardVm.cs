using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BelvaTra;
using BelvaTra.Net;
using BelvaTra.UI;
using GameRecommend;
using ShareGameCenterMsg;
using Wup;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;

namespace Zenterix.GameCenter.View.GameCard.ViewModel
{
    /// <summary>
    /// The hot games cards of the game center's home page: their title, and the list the server
    /// gives (GameBizUI getPcMainPageHotGameList).
    /// </summary>
    internal class GameCardVm : ViewModelBase
    {
        private static readonly Lazy<GameCardVm> Lazy = new Lazy<GameCardVm>(() => new GameCardVm());

        public static GameCardVm Instance => Lazy.Value;

        private string _title = "";
        private string _subTitle = "";
        private ObservableCollection<GameInfo> _hotGameList = new ObservableCollection<GameInfo>();

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        public string SubTitle
        {
            get { return _subTitle; }
            set { SetProperty(ref _subTitle, value); }
        }

        public ObservableCollection<GameInfo> HotGameList
        {
            get { return _hotGameList; }
            set { SetProperty(ref _hotGameList, value); }
        }

        /// <summary>
        /// Blank values keep the current title.
        /// </summary>
        public void InsertTitle(string title, string subTitle)
        {
            if (!string.IsNullOrWhiteSpace(title))
                Title = title;
            if (!string.IsNullOrWhiteSpace(subTitle))
                SubTitle = subTitle;
        }

        internal static TafReq BuildHotGameListReq(Action<TafRsp> onRsp)
        {
            var req = new GetPcMainPageHotGameListReq
            {
                userId = FXService.Instance.UserId(true),
                version = 3
            };
            return new TafReq
            {
                reqPack = WupHelper.MakeupPacket(req, "GameBizUI", "getPcMainPageHotGameList"),
                OnCallRsp = onRsp
            };
        }

        public void GetPcMainPageHotGameList()
        {
            try
            {
                NetService.Instance.Req(BuildHotGameListReq(obj =>
                {
                    var list = HandleHotGameListRsp(obj);
                    if (list != null)
                        LoadIcons(list);
                }));
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Reads the answer into HotGameList, each game registered with the game center; null when
        /// the answer is a failure, which keeps the list shown.
        /// </summary>
        internal List<GameInfo> HandleHotGameListRsp(TafRsp obj)
        {
            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"getPcMainPageHotGameList fail, obj.iSuccess:{obj.iSuccess}");
                    return null;
                }

                var rsp = WupHelper.PacketToResp<GetPcMainPageHotGameListRsp>(obj.rspPack);
                if (rsp == null || rsp.code != 0 || rsp.hotList == null)
                {
                    LogHelper.LogError($"getPcMainPageHotGameList fail, rsp.code:{rsp?.code}, rsp.message:{rsp?.message}");
                    return null;
                }

                var list = new List<GameInfo>();
                foreach (var item in rsp.hotList)
                {
                    var info = new GameInfo
                    {
                        GameId = item.gameId,
                        GameName = item.gameName,
                        GameTags = item.tags ?? new List<string>(),
                        AppGameInfo = GamesManager.Instance.AddGame(new GameManageModel
                        {
                            GameType = item.gameType,
                            PostStatus = item.postStatus,
                            IsReserved = item.isReserve == 1,
                            ApkInfo = item.apkInfo,
                            GameId = item.gameId.ToString(),
                            GameEventTag = item.actName,
                            PackageName = item.adrPackageName,
                            GameName = item.gameName,
                            GameIcon = item.logo
                        })
                    };
                    list.Add(info);
                }

                HotGameList = new ObservableCollection<GameInfo>(list);
                return list;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
                return null;
            }
        }

        private void LoadIcons(List<GameInfo> list)
        {
            foreach (var info in list)
            {
                var item = info;
                var url = item.AppGameInfo?.IconUrl;
                if (string.IsNullOrWhiteSpace(url))
                    continue;
                var sMd5 = ImageDownLoadHelper.GetUrlMd5(url, 150, 0);
                ImageDownLoadHelper.GetFileCacheImageOrDownLoad(sMd5, url, 150, 0, (key, image) =>
                {
                    if (key == sMd5)
                        item.GameIcon = image;
                });
            }
        }
    }
}
