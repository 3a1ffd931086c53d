/*
 * Keeps one shared record of a game released into the game hall, along with the current streamer,
 * room and game ids, and turns user actions on that record into messages, shell launches and
 * reports. UpdateGameInfoByAnchorRecommend decodes a Jce struct into the record and hands it to
 * GameHallVM's game card. ChangeGameRelease then keeps the record's PostStatus and IsReserved in
 * step with install-state events for the same package, and ShowGameDetailPage passes the record to
 * GameHallVM. The two report methods read the ids that UpdateRoomInfo must set first, together
 * with GameHallVM.GameDetails. Most entry points catch every exception and log its message instead
 * of rethrowing.
 */
extern alias externalproxy;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using BelvaTra.UI;
using VelreNex.SolvoVo;
using ShareGameCenterMsg;
using Wup;
using Wup.Jce;
using BelvaTra.MsgBus;
using VelreNex.GameStation;
using BelvaTra.Log;
using GameState = externalproxy::VelreNex.GameStation.GameState;

namespace Zenterix.ChatView.Module.GameHall
{
    public class GameReleaseVm : ViewModelBase
    {
        /// <summary>
        /// Lazy&lt;T&gt; builds the shared instance on the first read of Instance, and its default
        /// mode runs the factory once even with concurrent callers; the constructor is still
        /// public, so other instances can exist.
        /// </summary>
        private static readonly Lazy<GameReleaseVm> Lazy = new Lazy<GameReleaseVm>(() => new GameReleaseVm());
        public static GameReleaseVm Instance => Lazy.Value;

        /// <summary>
        /// These three ids stay 0 until UpdateRoomInfo runs, and the report methods send them as
        /// they are.
        /// </summary>
        public long  CurPid;
        public int CurRoomId;
        public int CurGameId;
        /// <summary>
        /// Null until UpdateGameInfoByAnchorRecommend decodes a response; each successful decode
        /// replaces the whole object.
        /// </summary>
        private GameReleaseToGameHall _gameReleaseInfo;
        
        public GameReleaseVm()
        {
            
        }

        public void UpdateRoomInfo(long pid, int roomId, int gameId)
        {
            CurPid = pid;
            CurRoomId = roomId;
            CurGameId = gameId;
        }

        public GameReleaseToGameHall GetGameReleaseToGameHall()
        {
            return _gameReleaseInfo;
        }

        public ShareGameCenterMsg.GameManageModel GetGameManageModel()
        {
            // Returns null both when no record has arrived and when the record has no AppGameInfo.
            return _gameReleaseInfo?.AppGameInfo;
        }
        
        /// <summary>
        /// 状态改变，更新状态
        /// </summary>
        public void ChangeGameRelease(GameStateChanged rsp)
        {
            try
            {
                if (rsp == null)
                {
                    LogHelper.GameHallLogError("ChangeGameRelease error, rsp is null.");
                    return;
                }
                // State events can only be applied once a release record is held; earlier events
                // are logged and dropped, not queued.
                if (_gameReleaseInfo?.AppGameInfo == null)
                {
                    LogHelper.GameHallLogError("ChangeGameRelease error, _gameReleaseInfo appGameInfo is null.");
                    return;
                }
                
                // Events for any other package are ignored silently, without a log entry.
                if (rsp.sPackageName != _gameReleaseInfo.AppGameInfo.PackageName)
                {
                    return;
                }

                //卸载态
                if (rsp.eGameState == GameState.Uninstalling)
                {
                    // Uninstalling sets PostStatus to 1 whatever its current value, and leaves
                    // IsReserved untouched.
                    _gameReleaseInfo.AppGameInfo.PostStatus = 1;
                    return;
                }
                //预约态/非卸载态
                if (_gameReleaseInfo.AppGameInfo.PostStatus == 2)
                {
                    var isReserved = false;
                    //预约态
                    if (rsp.eGameState == GameState.Reserved)
                    {
                        isReserved = true;
                    }
                    //非预约和非卸载态
                    else if (rsp.eGameState != GameState.Reserve)
                    {
                        _gameReleaseInfo.AppGameInfo.PostStatus = 1;
                    }
                    _gameReleaseInfo.AppGameInfo.IsReserved = isReserved;
                }
            }
            catch (Exception e)
            {
                LogHelper.GameHallLogError(e.Message);
            }
        }

        /// <summary>
        /// 链接点击，展示游戏详情页面
        /// </summary>
        public void ShowGameDetailPage()
        {
            try
            {
                if (_gameReleaseInfo?.AppGameInfo == null)
                {
                    LogHelper.GameHallLogError("ShowGameDetailPage error, _gameReleaseInfo appGameInfo is null.");
                    return;
                }
                
                // The held record itself is passed on, so the detail page shares the same object
                // that ChangeGameRelease mutates.
                var info = _gameReleaseInfo;
                GameHallVM.Instance.ShowGameDetailPage(info);
            }
            catch (Exception e)
            {
                LogHelper.GameHallLogError(e.Message);
            }
        }

        /// <summary>
        /// 更新游戏信息
        /// </summary>
        public void UpdateGameInfoByAnchorRecommend(JceStruct jce)
        {
            try
            {
                // If decoding yields null, the previous record is kept unchanged.
                var rsp = WupHelper.JceToResp<GameReleaseToGameHall>(jce);
                if (rsp == null)
                {
                    LogHelper.GameHallLogError("UpdateGameInfoByAnchorRecommend error, rsp is null.");
                    return; 
                }
                _gameReleaseInfo = rsp;
                // The anchor-recommend flag is raised before the card is filled, so the card
                // update can already observe it.
                GameHallVM.Instance.IsAnchorRecommend = true;
                GameHallVM.Instance.SetGameReleaseToGameCard(rsp);
            }
            catch (Exception e)
            {
                LogHelper.GameHallLogError(e.Message);
            }
        }
        
        /// <summary>
        /// 点击开始游戏按钮
        /// </summary>
        public void AnchorRecommendBtnClicked(string landingUrl, string  sCloudGameUrl)
        {
            try
            {
                // A cloud-game link takes precedence over the landing link, and a whitespace-only
                // link counts as absent.
                if (!string.IsNullOrWhiteSpace(sCloudGameUrl))
                {
                    JumpGameStation(sCloudGameUrl);
                }
                else if (!string.IsNullOrWhiteSpace(landingUrl))
                {
                    OpenUrl(landingUrl);
                }
                else
                {
                    LogHelper.GameHallLogError("AnchorRecommendBtnClicked error, landingUrl is null.");
                }
                // This line is logged on every branch, including when neither link is usable.
                LogHelper.GameHallInfo($"AnchorRecommendBtnClicked finish, landingUrl:{landingUrl}, cloudGamePcLink:{sCloudGameUrl}");
            }
            catch (Exception e)
            {
                LogHelper.GameHallLogError(e.Message);
            }
        }

        public void JumpTelmeTo(string sUrl)
        {
            // For a blank URL no message is posted, but the finish line is still logged.
            if (!string.IsNullOrWhiteSpace(sUrl))
            {
                MsgService.PostMsg(new TelmeTo
                {
                    sUrl = sUrl,
                    sSource= "Zenterix.ExtraBoxs"
                });
            }
            LogHelper.GameHallInfo($"JumpTelmeTo finish, url:{sUrl}");
        }
        
        public void JumpGameStation(string sUrl)
        {
            // Unlike JumpTelmeTo, this posts the message without checking the URL.
            MsgService.PostMsg(new GsAdShow
            {
                sUrls = sUrl
            });
            LogHelper.GameHallInfo($"jumpGameStation finish, url:{sUrl}");
        }
        
        public void OpenUrl(string sUrl)
        {
            // UseShellExecute lets the operating system open the URL with its default handler; any
            // exception from Process.Start reaches the caller, which AnchorRecommendBtnClicked
            // catches.
            var ps = new ProcessStartInfo
            {
                FileName = sUrl,
                UseShellExecute = true
            };
           Process.Start(ps);
           LogUtils.Log("ExtraBoxs.AnchorRecommend", $"OpenUrl finish, url:{sUrl}");
        }

        public void ClickGameDetailReport(string areaName)
        {
            // Expects GameHallVM.GameDetails to be populated, because its fields are read without
            // a null check and this method catches nothing.
            var gameDetails = GameHallVM.Instance.GameDetails;
            var paramsList = new List<Tuple<string, string>>(){
                new Tuple<string, string>("anchor_uid", CurPid.ToString()),
                new Tuple<string, string>("game_id", CurGameId.ToString()),
                new Tuple<string, string>("room_id", CurRoomId.ToString()),
                new Tuple<string, string>("gameid", gameDetails.GameId),
                new Tuple<string, string>("gametype", gameDetails.ReGameType.ToString()),
                new Tuple<string, string>("ch_id", gameDetails.ChannelId),
                new Tuple<string, string>("source", "2"),
                new Tuple<string, string>("area", areaName),
            };
            BelvaTra.Report.WelriTo.ReportEventWithPropParam(
                "click/live_gamecenter_detail", 
                "点击直播间游戏厅游戏详情",
                paramsList, "直播间", "游戏厅");
        }

        public void ExposureDetailsPageWnd()
        {
            var gameDetails = GameHallVM.Instance.GameDetails;
            // The QR-code flag is reported as the string 1 or 0.
            var isQrCode = gameDetails.ShowQrCode ? 1 : 0;
            var paramsList = new List<Tuple<string, string>>(){
                new Tuple<string, string>("anchor_uid", CurPid.ToString()),
                new Tuple<string, string>("game_id", CurGameId.ToString()),
                new Tuple<string, string>("room_id", CurRoomId.ToString()),
                new Tuple<string, string>("gameid", gameDetails.GameId),
                new Tuple<string, string>("ch_id", gameDetails.ChannelId),
                new Tuple<string, string>("gametype", gameDetails.ReGameType.ToString()),
                new Tuple<string, string>("is_qrcode", isQrCode.ToString()),
                new Tuple<string, string>("source", "2"),
            };
            BelvaTra.Report.WelriTo.ReportEventWithPropParam(
                "show/live_gamecenter_detail", 
                "曝光直播间游戏厅游戏详情",
                paramsList, "直播间", "游戏厅");

        }
    }
}
