using System;
using System.Collections.Generic;
using System.Diagnostics;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using GameRelease;
using VelreNex.WelriVo;
using Wup;
using Wup.Jce;
using Zenterix.ExtraBoxs.Module.AnchorRecommend.Model;

namespace Zenterix.ExtraBoxs.Module.AnchorRecommend.ViewModel
{
    /// <summary>
    /// The anchor's recommended game: its card, the guide bubble, the details page, and their reports.
    /// </summary>
    public class AnchorRecommendVm : ViewModelBase
    {
        public static AnchorRecommendVm Instance { get; } = new AnchorRecommendVm();

        private CardInfo _reCardInfo = new CardInfo();
        public CardInfo ReCardInfo
        {
            get => _reCardInfo;
            set => Set("ReCardInfo", ref _reCardInfo, value);
        }

        private CardInfo _adGameInfo = new CardInfo();
        public CardInfo AdGameInfo
        {
            get => _adGameInfo;
            set => Set("AdGameInfo", ref _adGameInfo, value);
        }

        private bool _showGuide;
        public bool ShowGuide
        {
            get => _showGuide;
            set => Set("ShowGuide", ref _showGuide, value);
        }

        private bool _showDetailsPage;
        public bool ShowDetailsPage
        {
            get => _showDetailsPage;
            set => Set("ShowDetailsPage", ref _showDetailsPage, value);
        }

        private bool _showDownLoadQrCode;
        public bool ShowDownLoadQrCode
        {
            get => _showDownLoadQrCode;
            set => Set("ShowDownLoadQrCode", ref _showDownLoadQrCode, value);
        }

        public long CurPid { get; set; }
        public long CurRoomId { get; set; }
        public int CurGameId { get; set; }
        public int CurAdGameId { get; set; }
        public int ChannelId { get; set; }
        public int ActionType { get; set; }
        public GameType CurGameType => GetGameType();
        public string GameAdLandingUrl => ReCardInfo?.GameAdLandingUrl ?? "";

        private DetailsPageWnd _detailsPageWnd;

        public void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                if (cfg.ContainsKey(typeof(BeginLiving).ToString()))
                {
                    BeginLiving living = WupHelper.JceToResp<BeginLiving>(cfg[typeof(BeginLiving).ToString()] as JceStruct);
                    if (living == null)
                    {
                        return;
                    }
                    if (living.bEnter)
                    {
                        CurPid = living.lPid;
                        CurRoomId = living.iRoomId;
                        CurGameId = living.iGameId;
                    }
                    else
                    {
                        ShowGuide = false;
                        ShowDetailsPage = false;
                        ShowDownLoadQrCode = false;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        public void InitAnchorRecommendedGrid(AnchorRecommendedGrid grid)
        {
            grid.GuideGrid.Children.Clear();
            grid.GuideGrid.Children.Add(new GuideControl());
            grid.GuideGrid.Children.Add(new DetailsPageControl());
        }

        public GameType GetGameType()
        {
            return (GameType)(ReCardInfo?.AdGameType ?? 0);
        }

        /// <summary>
        /// PC and web games open the details page; mobile and H5 games show their download QR code.
        /// </summary>
        public bool NeedJumpDetailsPage(GameType gameType)
        {
            return gameType == GameType.TypePCGame || gameType == GameType.TypeWebGame;
        }

        /// <summary>
        /// 3 is the small windmill ad, which the revenue bar opens by its landing page.
        /// </summary>
        public int GetAnchorPromoteType()
        {
            return ActionType;
        }

        public void InitDetailsPageWnd()
        {
            if (_detailsPageWnd == null)
            {
                _detailsPageWnd = new DetailsPageWnd();
                _detailsPageWnd.Closed += (s, e) => _detailsPageWnd = null;
            }
            _detailsPageWnd.Show();
            _detailsPageWnd.Activate();
        }

        public void AnchorRecommendBtnClicked(int iSource, bool bFromDetails)
        {
            if (ShowDetailsPage && !bFromDetails)
            {
                ShowDetailsPage = false;
                return;
            }
            ShowDetailsPage = true;
            Report("click/anchorrecommend", "点击主播推荐", new List<Tuple<string, string>> { new Tuple<string, string>("source", iSource.ToString()) });
        }

        public void OpenUrl()
        {
            OpenLink(GameAdLandingUrl);
        }

        public void JumpTelmeTo(string url)
        {
            OpenLink(url);
        }

        public void SmallWindmillAdvLanding()
        {
            OpenLink(GameAdLandingUrl);
        }

        public void GameReserve()
        {
            GameReserveReq req = new GameReserveReq
            {
                tId = FXService.Instance.UserId(true),
                client = 4,
                gameId = CurAdGameId,
                anchorId = CurPid,
                gameType = ReCardInfo.AdGameType,
                appId = 1,
            };
            NetService.Instance.Req(new TafReq
            {
                reqPack = WupHelper.MakeupPacket(req, "webGameDownloadui", "gameReserve"),
                OnCallRsp = (TafRsp obj) =>
                {
                    if (obj.iSuccess != 0 || obj.rspPack == null)
                    {
                        LogHelper.LogError($"AnchorRecommend gameReserve failed: {obj.iSuccess}");
                        return;
                    }
                    var rsp = WupHelper.PacketToResp<GameReserveResp>(obj.rspPack);
                    if (rsp != null)
                    {
                        Helper.InvokeOnUIAsync(() => ReCardInfo.SubscribeState = true);
                    }
                }
            });
        }

        public void PostManualClosePopup()
        {
            MsgService.PostMsg(new SharedLiveRoomPopupMsg.PopupHide(), MsgBusCrossMode.kCrossProcess, null, null);
        }

        public void PostPopupClickReport(SharedLiveRoomPopupMsg.ClickAreaType area, bool bClose)
        {
            Report("click/anchorrecommend/popup", "点击主播推荐弹窗", new List<Tuple<string, string>>
            {
                new Tuple<string, string>("area", ((int)area).ToString()),
                new Tuple<string, string>("close", bClose ? "1" : "0"),
            });
        }

        public void ClickGameBubble(string sType)
        {
            Report("click/gamebubble", "点击游戏气泡", new List<Tuple<string, string>> { new Tuple<string, string>("type", sType) });
        }

        public void ClickGameDetailReport(string sType)
        {
            Report("click/gamedetail", "点击游戏详情页", new List<Tuple<string, string>> { new Tuple<string, string>("type", sType) });
        }

        public void ExposureDetailsPageWnd()
        {
            Report("sys/pageshow/gamedetail", "游戏详情页曝光", null);
        }

        public void ClickAnchorRecommendEntrance()
        {
            Report("click/anchorrecommend/entrance", "点击主播推荐入口", null);
        }

        public void ClickSmallWindmillEntrance()
        {
            Report("click/smallwindmill/entrance", "点击小风车入口", null);
        }

        private void OpenLink(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void Report(string sEvent, string sDesc, List<Tuple<string, string>> more)
        {
            var param = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("anchor_uid", CurPid.ToString()),
                new Tuple<string, string>("game_id", CurGameId.ToString()),
                new Tuple<string, string>("room_id", CurRoomId.ToString()),
                new Tuple<string, string>("gameid", CurAdGameId.ToString()),
            };
            if (more != null)
            {
                param.AddRange(more);
            }
            WelriTo.ReportEventWithPropParam(sEvent, sDesc, param, "直播间", "主播推荐");
        }
    }
}
