/*
 * Reports a game lifecycle event to the backend as a fire-and-forget request. ReportUserGameTask
 * checks the game id, packs a GameEventReportReq through WupHelper and hands it to NetService,
 * whose callback only logs failures. Nothing is returned, and every error, whether synchronous or
 * in the callback, ends in a log line.
 */
using System;
using Zenterix.GameCenter.Model;
using BelvaTra;
using BelvaTra.Net;
using GameRelease;
using Zenterix.GameService.GameService.Helpers;
using Wup;

namespace Zenterix.GameCenter.Helpers
{
    /// <summary>
    /// 游戏后台上报协议接口
    /// </summary>
    internal class GameBackendReporter
    {
        /// <summary>
        /// 上报游戏生命周期协议
        /// </summary>
        /// <param name="game">游戏</param>
        /// <param name="type">生命周期类型</param>
        internal static void ReportUserGameTask(MGameBase game, GameTaskType type)
        {
            try
            {
                // The id must parse as a positive int. A null game, "0", "-5" or "abc" is logged
                // and nothing is sent.
                if (!int.TryParse(game?.GameId, out var iGameId) || iGameId <= 0)
                {
                    LogHelper.LogError(
                        $"ReportUserGameTask failed, gameId is invalid. Game is {game?.PackageName}, GameId is {game?.GameId}, TaskType is {type}");
                    return;
                }

                // 构造请求参数
                var req = new GameEventReportReq()
                {
                    userId = FXService.Instance.UserId(false),
                    gameId = iGameId,
                    clientType = game.GameType == GameTypeEnum.PCGame ? (int)MClientType.PC : (int)MClientType.Mobile,
                    eventType = (int)type
                };
                // Any game type other than PCGame is sent as the Mobile client type, and the event
                // type goes out as its integer value.
                var tafReq = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "GameReportUI", "gameEventReport"),
                    OnCallRsp = obj =>
                    {
                        try
                        {
                            // A failed call, a nonzero retCode and a missing packet are treated
                            // alike; the body is unpacked only after all three checks pass.
                            if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                            {
                                LogHelper.LogError(
                                    $"ReportUserGameTask failed, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, or obj.rspPack is null. Game is {game?.PackageName}, GameId is {game?.GameId}, TaskType is {type}");
                                return;
                            }

                            var rsp = WupHelper.PacketToResp<GameCeterResponse>(obj.rspPack);

                            if (rsp == null)
                            {
                                LogHelper.LogError(
                                    $"ReportUserGameTask failed, rsp is null. Game is {game?.PackageName}, GameId is {game?.GameId}, TaskType is {type}");
                                return;
                            }

                            // A nonzero res is only logged, with no retry.
                            if (rsp.res != 0)
                            {
                                LogHelper.LogError(
                                    $"ReportUserGameTask failed, rsp.response.res: {rsp.res}, rsp.response.msg: {rsp.msg}. Game is {game?.PackageName}, GameId is {game?.GameId}, TaskType is {type}");
                            }
                        }
                        catch (Exception e)
                        {
                            // The callback runs after ReportUserGameTask has returned, so it needs
                            // its own catch; the outer catch cannot see its exceptions.
                            LogHelper.LogError(e.Message);
                        }
                    }
                };
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
