/*
 * Bridges bus notifications and web commands to one IGameService. The constructor builds the
 * service around a GamePusher, starts its initialisation and registers three message type names
 * with MsgService so that OnInvokeBusRecv receives them. OnWeb2Command switches on a string key,
 * deserialises the JSON arguments into a request model and calls the service. For query keys it
 * returns serialised JSON through the delegate given to SetReturnJsonRsp. Host code supplies both
 * outbound delegates through the setters, and failures in either inbound path are logged rather
 * than rethrown.
 */
using BelvaTra.MsgBus;
using BelvaTra.Login;
using System.Collections.Generic;
using System.Text.Json;
using Wup;
using Zenterix.GameService.GameService.Services;
using Zenterix.GameService.GameService.Services.Interfaces;
using Zenterix.GameService.GameService.Models.Requests;
using Zenterix.GameService.TitleBarEntry.ViewModels;
using BelvaTra.Log;
using System;
using ShareGameCenterMsg;

namespace Zenterix.GameService
{
    internal class GameProxy
    {
        private MsgBusImpl _msgBusImpl;
        private readonly IGameService _gameService;
        
        public GameProxy()
        {
            // The lambda reads m_PushJsonData each time it runs instead of capturing its current
            // value. A delegate set later through SetPushJsonData still receives pushes, and until
            // then pushes are dropped by the null check.
            var gamePusher = new GamePusher((key, value) => m_PushJsonData?.Invoke(key, value));
            _gameService = new GameService.Services.GameService(gamePusher);
            
            _gameService.InitializeAsync();
            
            try
            {
                if (_msgBusImpl == null)
                {
                    _msgBusImpl = new MsgBusImpl();
                }
                
                // The strings are full type names from Type.ToString(), for example
                // "ShareGameCenterMsg.LaunchGame". OnInvokeBusRecv compares the incoming uri
                // against the same expressions, so both places must name identical types.
                _msgBusImpl.Registers.Add(typeof(ShareGameCenterMsg.EnterGameDetailPage).ToString());
                _msgBusImpl.Registers.Add(typeof(ShareGameCenterMsg.LaunchGame).ToString());
                _msgBusImpl.Registers.Add(typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString());
                _msgBusImpl.InvokeBusRecv = OnInvokeBusRecv;
                
                MsgService.Register(_msgBusImpl);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Only the three registered type names are handled, and any other uri is ignored. The two
        /// game-center messages are decoded and their Url is passed to HandleZenterixAction. The
        /// login notice is decoded only to confirm it is non-null before the title bar view model
        /// is told to refresh. A null decode throws into the catch, which logs it.
        /// </summary>
        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                if (uri == typeof(ShareGameCenterMsg.EnterGameDetailPage).ToString())
                {
                    ShareGameCenterMsg.EnterGameDetailPage rsp = WupHelper.ByteToResp<ShareGameCenterMsg.EnterGameDetailPage>(data.ToArray())
                        ?? throw new Exception("ShareGameCenterMsg.EnterGameDetailPage rsp is null");
                    _gameService.HandleZenterixAction(rsp.Url);
                }
                else if (uri == typeof(ShareGameCenterMsg.LaunchGame).ToString())
                {
                    ShareGameCenterMsg.LaunchGame rsp = WupHelper.ByteToResp<ShareGameCenterMsg.LaunchGame>(data.ToArray())
                        ?? throw new Exception("ShareGameCenterMsg.LaunchGame rsp is null");
                    _gameService.HandleZenterixAction(rsp.Url);
                }
                else if (uri == typeof(BelvaTra.Login.LoginStateChangeNotcie).ToString())
                {
                    if (WupHelper.ByteToResp<BelvaTra.Login.LoginStateChangeNotcie>(data.ToArray()) == null)
                    {
                        throw new Exception("BelvaTra.Login.LoginStateChangeNotcie rsp is null");
                    }
                    TitleBarEntryViewModel.Instance.OnLoginStateChange();
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        
        private Action<int, string, string> m_ReturnJsonRsp;

        /// <summary>
        /// The argument is converted with as, so anything other than an Action&lt;int, string,
        /// string&gt; sets the field to null. Every later reply is then silently dropped.
        /// </summary>
        public void SetReturnJsonRsp(object action)
        {
            this.m_ReturnJsonRsp = action as Action<int, string, string>;
        }

        private Action<string, string> m_PushJsonData;
        
        /// <summary>
        /// Uses the same as-conversion for Action&lt;string, string&gt;; a mismatched argument
        /// clears the push delegate.
        /// </summary>
        public void SetPushJsonData(object action)
        {
            this.m_PushJsonData = action as Action<string, string>;
        }

        /// <summary>
        /// Only getAppGameStatus and getMyGames reply through m_ReturnJsonRsp.
        /// JsonSerializer.Deserialize returns null for the JSON literal null and throws on
        /// malformed text. A null result is logged and returns early, while an exception reaches
        /// the outer catch, which logs it and sends no reply.
        /// </summary>
        public void OnWeb2Command(int reqId, string reqKey, string reqArgs)
        {
            try
            {
                switch (reqKey)
                {
                    case "gamecenter@handleGameCommands":
                    {
                        var request = JsonSerializer.Deserialize<GameCommandRequest>(reqArgs);
                        if (request == null)
                        {
                            LogHelper.LogError($"GameProxy OnWeb2Command deserialize GameCommandRequest failed. reqKey={reqKey}, reqArgs={reqArgs}");
                            return;
                        }
                        _gameService.HandleGameCommand(request);
                        break;
                    }
                    case "gamecenter@handleGameServiceGroup":
                    {
                        var request = JsonSerializer.Deserialize<GroupRegistryRequest>(reqArgs);
                        if (request == null)
                        {
                            LogHelper.LogError($"GameProxy OnWeb2Command deserialize GroupRegistryRequest failed. reqKey={reqKey}, reqArgs={reqArgs}");
                            return;
                        }
                        _gameService.RegisterGameStateGroup(request.GroupName, request.Register);
                        break;
                    }
                    case "gamecenter@getAppGameStatus":
                    {
                        var request = JsonSerializer.Deserialize<GameStateRequest>(reqArgs);
                        if (request == null)
                        {
                            LogHelper.LogError($"GameProxy OnWeb2Command deserialize GameStateRequest failed. reqKey={reqKey}, reqArgs={reqArgs}");
                            // Even on a null request this key still answers, with a default
                            // GameState, so the reqId is not left unanswered; a thrown
                            // deserialisation error skips this reply.
                            m_ReturnJsonRsp?.Invoke(reqId, reqKey, JsonSerializer.Serialize(new GameState()));
                            return;
                        }
                        var state = _gameService.GetGameState(request);
                        m_ReturnJsonRsp?.Invoke(reqId, reqKey, JsonSerializer.Serialize(state));
                        break;
                    }
                    case "gamecenter@getMyGames":
                    {
                        // This call takes no arguments, so reqArgs is ignored for this key.
                        var libraryGameList = _gameService.GetLibraryGameList();
                        m_ReturnJsonRsp?.Invoke(reqId, reqKey, JsonSerializer.Serialize(libraryGameList));
                        break;
                    }
                    case "gamecenter@handleYYBCommands":
                    {
                        var request = JsonSerializer.Deserialize<EngineCommandRequest>(reqArgs);
                        if (request == null)
                        {
                            LogHelper.LogError($"GameProxy OnWeb2Command deserialize EngineCommandRequest failed. reqKey={reqKey}, reqArgs={reqArgs}");
                            return;
                        }
                        _gameService.HandleEngineCommand(request);
                        break;
                    }
                    default:
                    {
                        // Unknown keys are logged and get no reply.
                        LogHelper.LogError($"GameProxy OnWeb2Command unknown reqKey: {reqKey}");
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError($"GameProxy OnWeb2Command error. reqId={reqId}, reqKey={reqKey}, ex={e.Message}");
            }
        }
    }
}
