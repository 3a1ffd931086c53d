/*
 * Serves as the plugin entry point for game buttons and proxies their requests to another process
 * over a named pipe. The host passes keyed dictionaries to PluginImpl: SetBusData starts the pipe
 * through the GameRoomProxy singleton, refreshes button business data, or writes a button's report
 * name back into the same dictionary, and CreateElement builds a GameBaseButton. GameRoomProxy
 * wraps each request struct in a CrossGameMsgProtocol envelope tagged with a protocol id and
 * queues it on CrossPipeClient. Replies are routed by protocol id to GameBtnManager. Requests made
 * before the pipe connects wait in the client's send queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Pipes;
using System.Threading.Channels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Collections.Concurrent;
using System.Windows.Media.Animation;

using BelvaTra.Plugin.Interface;
using ShareGameCenterMsg;
using Wup;
using Zenterix.GameCenterRoom.GameButton.ViewModel;
using Zenterix.GameCenterRoom.GameButton.Model;
using Zenterix.GameCenterRoom.Pipe;
using ShareGameCenterMsg.CrossMsg;
using BelvaTra.Log;
using Zenterix.GameCenterRoom.GameButton;

namespace Zenterix.GameCenterRoom
{
 public class GameRoomProxy
 {
 /// <summary>
 /// Lazy&lt;T&gt; creates the instance once on first access, even if several threads ask at the
 /// same time.
 /// </summary>
 public static GameRoomProxy Instance
        {
            get { return Lazy.Value; }
        }
private static readonly Lazy<GameRoomProxy> Lazy = new Lazy<GameRoomProxy>(() => new GameRoomProxy());

private CrossPipeClient _pipeClient = new CrossPipeClient();

/// <summary>
/// The callbacks are assigned before Connect because Connect raises them from a background task.
/// Only setup exceptions reach this catch; connection errors surface through the client.
/// </summary>
public void InitPipeClient(string pipeName)
 {
 try
 { 

_pipeClient.ActionConnected = () =>
            {
                LogHelper.LogInfo("Pipe " + pipeName + " connected.");
            };
            _pipeClient.ActionClosed = () =>
            {
                LogHelper.LogInfo("Pipe " + pipeName + " closed.");
            };
            // Called from the pipe client's receive loop, one message at a time.
            _pipeClient.ActionReceived = OnPipeReceived;
            _pipeClient.Connect(pipeName);
 }
 catch(Exception ex)
 {
 LogHelper.LogError(ex.Message);
 }
}

/// <summary>
/// The inner struct is serialized into vData and the envelope carries its protocol id. Because
/// iReqId is always 0, replies can be told apart only by protocol id.
/// </summary>
private void SendCrossMessage(int uri, Wup.Jce.JceStruct jce)
        {
            try
            {
                CrossGameMsgProtocol msg = new CrossGameMsgProtocol();
                msg.iReqId = 0;
                msg.iProtocolId = uri;
                msg.vData = WupHelper.RespToBytes<Wup.Jce.JceStruct>(jce).ToList();
                _pipeClient.SendMessageAsync(msg);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

private void OnPipeReceived(CrossGameMsgProtocol msg)
 {
 try 
 { 
        // The cast does no range check; an unknown id falls to the default branch and is logged
        // with its raw value.
        var protocolId = (CrossGameMsgTypeEnum)msg.iProtocolId;
            switch (protocolId)
            {
                case CrossGameMsgTypeEnum.InsertGame:
                    {
                        // vData is a list, so it is copied to an array for decoding.
                        CrossInsertGameRsp rsp = WupHelper.ByteToResp<CrossInsertGameRsp>(msg.vData.ToArray());
                        GameBtnManager.Instance.HandleCrossInsertGameRsp(rsp);
                    }    
                    break;
                case CrossGameMsgTypeEnum.GetGame:
                    {
                        CrossGetGameRsp rsp = WupHelper.ByteToResp<CrossGetGameRsp>(msg.vData.ToArray());
                        GameBtnManager.Instance.HandleCrossGetGameRsp(rsp);
                    }    
                    break;
                case CrossGameMsgTypeEnum.GameState:
                    {
                        CrossGamesStateRsp rsp = WupHelper.ByteToResp<CrossGamesStateRsp>(msg.vData.ToArray());
                        GameBtnManager.Instance.HandleCrossGamesStateRsp(rsp);
                    }    
                    break;
                default:
                LogHelper.LogError(String.Format("Received CrossGameMsgTypeEnum not recognized, iProtocolId is {0}, iReqId is {1}", msg.iProtocolId, msg.iReqId));
                    break;
            }
 }
 catch(Exception ex)
 {
 // Decode and handler exceptions are logged here and do not reach the pipe client's loop.
 LogHelper.LogError(ex.Message);
 }
}

/// <summary>
/// This call is fire-and-forget; the reply arrives later in OnPipeReceived under the InsertGame id.
/// </summary>
public void ReqInsertGame(GameManageModel appGameInfo)
 {
        CrossInsertGameReq req = new CrossInsertGameReq();
        req.tGameInfo = appGameInfo;
        SendCrossMessage((int)CrossGameMsgTypeEnum.InsertGame, req);

 }

/// <summary>
/// The reply arrives later in OnPipeReceived under the GetGame id.
/// </summary>
public void ReqGetGame(GameButton.Model.AppGameInfo appInfo)
 {
        CrossGetGameReq req = new CrossGetGameReq();
        req.sPackageName = appInfo.PackageName;
        req.MiniGameAdInfo = appInfo.MiniGameAdInfo;
        req.eCommand = GetGameCommand.Auto;
        SendCrossMessage((int)CrossGameMsgTypeEnum.GetGame, req);
 }

/// <summary>
/// The reply arrives later in OnPipeReceived under the GameState id.
/// </summary>
public void ReqGamesState(List<string> packageNames)
{
    CrossGamesStateReq req = new CrossGamesStateReq();
    req.vPackageNames = packageNames;
    SendCrossMessage((int)CrossGameMsgTypeEnum.GameState, req);
}
 }

/// <summary>
/// Sends all entries to LogUtils under the "GameCenterRoom" tag.
/// </summary>
public class LogHelper
{
    public static void LogInfo(string slog)
    {
        LogUtils.Log("GameCenterRoom", slog);
    }

    public static void LogError(string slog)
    {
        LogUtils.Error("GameCenterRoom", slog);
    }
}

public class PluginImpl : IModulePlugin
 {
 public PluginImpl()
 {

 }
    public override string GetModuleName()
    {
        return "Zenterix.GameCenterRoom";
    }

    /// <summary>
    /// Keys are checked in this order and only the first matching branch runs, so a dictionary with
    /// several keys acts only on the earliest one.
    /// </summary>
    public override void SetBusData(Dictionary<string, object> cfg)
    {
        try
        {
            if (cfg.ContainsKey("InitGameCenterRoomModule"))
            {
                // The value is turned into the pipe name with ToString.
                string sPipeName = cfg["InitGameCenterRoomModule"].ToString();
                GameRoomProxy.Instance.InitPipeClient(sPipeName);
            }
            else if (cfg.ContainsKey(typeof(GameBusinessMsgInfo).ToString()))
            {
                // The struct is looked up under the full type name of GameBusinessMsgInfo. The
                // refresh runs only if a FrameworkElement is also present under "GameButton".
                var bizInfo = cfg[typeof(GameBusinessMsgInfo).ToString()] as Wup.Jce.JceStruct;
                if(bizInfo != null)
                {
                    if (cfg.ContainsKey("GameButton"))
                    {
                        var gameButton = cfg["GameButton"] as FrameworkElement;
                        if(gameButton != null)
                            GameBtnManager.Instance.RefreshGameBusinessInfo(bizInfo, gameButton);
                    }
                } 
            }
            else if (cfg.ContainsKey("GetBtnReportName"))
            {
                string buttonReportName = "";
                var gameButton = cfg["GetBtnReportName"] as FrameworkElement;
                if(gameButton != null)
                {
                    var btn = gameButton as GameBaseButton;
                    if(btn != null)
                    {
                        buttonReportName = btn.GetReportName();
                    }
                }
                // The result goes back into the caller's dictionary under "BtnReportName". It is
                // an empty string when the element is missing or is not a GameBaseButton.
                cfg["BtnReportName"] = buttonReportName;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Returns null unless both arguments are non-null and "LoadGameButtonView" is present.
    /// </summary>
    public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
    {
        if (cfg == null || parent == null) return null;
        try
        {
            if(cfg.ContainsKey("LoadGameButtonView"))
            {
                // The host's JceStruct is converted into a GameBusinessMsgInfo; a failed or
                // incomplete conversion returns null after logging.
                var resp = WupHelper.JceToResp<GameBusinessMsgInfo>(cfg["LoadGameButtonView"] as Wup.Jce.JceStruct);
                if (resp == null || resp.ButtonInfo == null || resp.AppGameInfo == null)
                {
                    LogHelper.LogError("LoadGameButtonView error, rsp is null.");
                    return null;
                }
                var dataVm = GameBtnManager.Instance.GetGameBusinessInfo(resp);
                GameBaseButton tbutton = new GameBaseButton();
                tbutton.InitDataVm(dataVm);

                var buttonInfo = resp.ButtonInfo;
                if (buttonInfo != null)
                {
                    tbutton.Init(buttonInfo.BtnHeight, buttonInfo.BtnWidth, buttonInfo.BtnFontSize, buttonInfo.BtnRadius);
                }

                // The button is added to the parent before it is returned, so the caller receives
                // an element that is already attached.
                if (parent != null)
                    parent.Add(tbutton);
                return tbutton;
            }
        }
        catch (Exception ex)
        {
            LogHelper.LogError(ex.Message);
        }
        // Reached when the key is missing or any step threw.
        return null;
 }
 }
}
