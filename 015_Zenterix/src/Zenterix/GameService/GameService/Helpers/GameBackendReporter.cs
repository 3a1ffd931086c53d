/*
 * Sends game event reports to the backend through NetService without waiting for a result. Both
 * methods first require GameInfo.GameId to parse as a positive int. They then build a request with
 * the current user id, send it, and check the reply in a callback that runs when the response
 * arrives. Every failure, local or remote, is only logged with the game's ids, and success leaves
 * no trace, so callers get no result either way.
 */
using GameRelease;
using BelvaTra;
using BelvaTra.Net;
using Zenterix.GameService.GameService.Models;
using System;
using Wup;

namespace Zenterix.GameService.GameService.Helpers;

internal class GameBackendReporter
{
    /// <summary>
    /// 游戏事件上报
    /// </summary>
    internal static void ReportGameEvent(GameModelBase game, GameTaskType type)
    {
        // A GameId such as "abc", "0" or "-5" stops the report before anything is sent.
        try
        {
            if (!int.TryParse(game.GameInfo.GameId, out var gameId) || gameId <= 0)
            {
                LogHelper.LogError($"ReportGameEvent failed, gameId is invalid. Game is {game.GameUniqueId}, GameId is {game.GameInfo.GameId}, TaskType is {type}");
                return;
            }

            // clientType is 2 for a PC game and 1 for every other type. eventType carries the
            // GameTaskType's numeric value, so renumbering that enum changes what the backend
            // receives.
            GameEventReportReq reportReq = new GameEventReportReq
            {
                userId = FXService.Instance.UserId(),
                gameId = gameId,
                clientType = game.GameType == GameTypeEnum.PCGame ? 2 : 1,
                eventType = (int)type
            };

            // The callback closes over game and type and runs when NetService delivers a reply,
            // after this method has returned.
            TafReq tafReq = new TafReq
            {
                reqPack = WupHelper.MakeupPacket(reportReq, "GameReportUI", "gameEventReport"),
                OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        // A transport failure, a nonzero retCode or an empty packet is logged
                        // before any decoding is tried.
                        if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                        {
                            LogHelper.LogError($"ReportGameEvent failed, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, or obj.rspPack is null. Game is {game.GameUniqueId}, GameId is {game.GameInfo.GameId}, TaskType is {type}");
                            return;
                        }

                        // The body is decoded as GameCeterResponse; a null result or a nonzero res
                        // means the backend rejected the report.
                        var rsp = WupHelper.PacketToResp<GameCeterResponse>(obj.rspPack);
                        if (rsp == null)
                        {
                            LogHelper.LogError($"ReportGameEvent failed, rsp is null. Game is {game.GameUniqueId}, GameId is {game.GameInfo.GameId}, TaskType is {type}");
                            return;
                        }
                        if (rsp.res != 0)
                        {
                            LogHelper.LogError($"ReportGameEvent failed, rsp.response.res: {rsp.res}, rsp.response.msg: {rsp.msg}. Game is {game.GameUniqueId}, GameId is {game.GameInfo.GameId}, TaskType is {type}");
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError($"ReportGameEvent failed, error: {ex.Message}. Game is {game.GameUniqueId}, GameId is {game.GameInfo.GameId}, TaskType is {type}");
                    }
                }
            };
            // Exceptions while building or sending are caught by the outer handler. The callback
            // has its own handler because it runs outside this try block.
            NetService.Instance.Req(tafReq);
        }
        catch (Exception ex)
        {
            LogHelper.LogError($"ReportGameEvent failed, error: {ex.Message}. Game is {game.GameUniqueId}, GameId is {game.GameInfo.GameId}, TaskType is {type}");
        }
    }

    /// <summary>
    /// 游戏下载事件上报
    /// </summary>
    internal static void ReportGameDownloadEvent(GameModelBase game)
    {
        try
        {
            if (!int.TryParse(game.GameInfo.GameId, out var gameId) || gameId <= 0)
            {
                LogHelper.LogError("ReportGameDownloadEvent failed, gameId is invalid. Game is " + game.GameUniqueId + ", GameId is " + game.GameInfo.GameId);
                return;
            }

            // action is fixed at 2 for every call, and tId carries the user id.
            GameDlEventReportReq reportReq = new GameDlEventReportReq
            {
                tId = FXService.Instance.UserId(),
                gameId = gameId,
                action = 2
            };

            TafReq tafReq = new TafReq
            {
                reqPack = WupHelper.MakeupPacket(reportReq, "webGameDownloadui", "gameDlEventReport"),
                OnCallRsp = (TafRsp obj) =>
                {
                    try
                    {
                        if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                        {
                            LogHelper.LogError($"ReportGameDownloadEvent failed, obj.iSuccess: {obj.iSuccess}, obj.retCode: {obj.retCode}, or obj.rspPack is null. Game is {game.GameUniqueId}, GameId is {game.GameInfo.GameId}");
                            return;
                        }

                        var rsp = WupHelper.PacketToResp<GameDlEventReportRsp>(obj.rspPack);
                        if (rsp == null)
                        {
                            LogHelper.LogError("ReportGameDownloadEvent failed, rsp is null. Game is " + game.GameUniqueId + ", GameId is " + game.GameInfo.GameId);
                            return;
                        }

                        // A missing response object counts as a failure, because a null res
                        // compared with 0 is not equal.
                        if (rsp.response?.res != 0)
                        {
                            LogHelper.LogError($"ReportGameDownloadEvent failed, rsp.response.res: {rsp.response?.res}, rsp.response.msg: {rsp.response?.msg}. Game is {game.GameUniqueId}, GameId is {game.GameInfo.GameId}");
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogError("ReportGameDownloadEvent failed, error: " + ex.Message + ". Game is " + game.GameUniqueId + ", GameId is " + game.GameInfo.GameId);
                    }
                }
            };
            NetService.Instance.Req(tafReq);
        }
        catch (Exception ex)
        {
            LogHelper.LogError("ReportGameDownloadEvent failed, error: " + ex.Message + ". Game is " + game.GameUniqueId + ", GameId is " + game.GameInfo.GameId);
        }
    }
}
