/*
 * Subscribes to app server configuration messages on the message bus and applies three entries
 * from them. The game server JSON goes to PluginManager. The game-center JSON replaces and
 * persists GameCenterConfigHelper's config when it is valid and has changed. The VT JSON can
 * switch DesktopShortcutSwitch on. Building the singleton registers the bus receiver, so
 * OnInvokeBusRecv can be called as soon as Instance is first read. Each stage catches and logs its
 * own exceptions, so a bad payload is dropped and nothing is thrown back to the bus.
 */
using Zenterix.GameService.GameService.Helpers;
using Zenterix.GameServerProxy;
using BelvaTra.MsgBox;
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Zenterix.GameService.GameService
{
    internal class GameServiceVM
    {
        /// <summary>
        /// Lazy&lt;T&gt; in its default thread-safe mode builds the instance once, even when
        /// several threads read Instance together. That first read runs Init and therefore the bus
        /// registration.
        /// </summary>
        private static readonly Lazy<GameServiceVM> Lazy = new Lazy<GameServiceVM>(() => { return new GameServiceVM(); });
        public static GameServiceVM Instance
        {
            get { return Lazy.Value; }
        }
        /// <summary>
        /// Starts false, and in this class only InsertVtConfigJson writes it, and only ever to
        /// true. Other code can read it or overwrite it through the public setter.
        /// </summary>
        public bool DesktopShortcutSwitch { get; set; }

        private MsgBusImpl _msgBusImpl;

        public GameServiceVM()
        {
            Init();
        }

        void Init()
        {
            try
            {
                InitMsgBus();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void InitMsgBus()
        {
            try
            {
                // Reuses an existing receiver instead of creating a second one.
                if (_msgBusImpl == null)
                {
                    _msgBusImpl = new MsgBusImpl();
                }
                // Registers holds the full type names of the subscribed messages. OnInvokeBusRecv
                // compares the incoming uri against the same strings.
                _msgBusImpl.Registers.Add(typeof(VelreNex.WelriVo.AppServerCfg).ToString());
                _msgBusImpl.Registers.Add(typeof(BelvaTra.Net.WSConnectedEvent).ToString());
                // The handler is assigned before the receiver is handed to MsgService.Register, so
                // it is already in place once the bus can deliver to it.
                _msgBusImpl.InvokeBusRecv = OnInvokeBusRecv;
                BelvaTra.MsgBus.MsgService.Register(_msgBusImpl);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void OnInvokeBusRecv(string uri, List<byte> data, BelvaTra.MsgBus.IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            try
            {
                // Only AppServerCfg messages are decoded here. Any other uri leaves the method
                // without doing anything.
                if (uri == typeof(VelreNex.WelriVo.AppServerCfg).ToString())
                {
                    var respData = Wup.WupHelper.ByteToResp<VelreNex.WelriVo.AppServerCfg>(data.ToArray());
                    // A payload that decodes to null, or that has no dictAllCfg, is ignored
                    // without logging.
                    if (null == respData || respData.dictAllCfg == null)
                        return;
                    OnRecvAppServerCfg(respData.dictAllCfg);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #region appServerConfig
        void OnRecvAppServerCfg(Dictionary<string, string> dictConfig)
        {
            try
            {
                // Each of the three keys is optional, and a missing key only skips its own step.
                // HandleGameCenterConfigJson and InsertVtConfigJson catch their own errors. An
                // exception from InsertGameServerJson lands in the catch below and skips the
                // remaining two keys.
                if (dictConfig.TryGetValue("GameServer", out string gameServerJson))
                {
                    PluginManager.Instance.InsertGameServerJson(gameServerJson);
                }

                if (dictConfig.TryGetValue("GameCenterCfg", out string gameCenterConfigJson))
                {
                    HandleGameCenterConfigJson(gameCenterConfigJson);
                }

                if(dictConfig.TryGetValue("VtConfigJson", out string vtConfigJson))
                {
                    InsertVtConfigJson(vtConfigJson);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void HandleGameCenterConfigJson(string sCfgJson)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(sCfgJson))
                {
                    return;
                }

                // Malformed JSON throws JsonException, which the catch below logs. The JSON
                // literal null deserializes to null and is handled by the next check.
                GameCenterConfigInfo info = System.Text.Json.JsonSerializer.Deserialize<GameCenterConfigInfo>(sCfgJson);
                if (info == null)
                {
                    return;
                }
                // Both timeouts must be at least kMinCmdRunTimeOutMs. If either is lower, the
                // whole config is rejected and the current one stays in effect.
                if (info.iUICmdRunTimeOutMs < GameCenterConfigHelper.kMinCmdRunTimeOutMs || info.iNotUICmdRunTimeOutMs < GameCenterConfigHelper.kMinCmdRunTimeOutMs)
                {
                    LogHelper.LogError("[GSConfig] 配置数据异常，忽略! detail::" + sCfgJson);
                    return;
                }
                // Nothing is written when IsChange reports no difference. When it does, the raw
                // JSON string is saved, not a re-serialized object.
                if (GameCenterConfigHelper.Instance.config.IsChange(info))
                {
                    GameCenterConfigHelper.Instance.config = info;
                    GameCenterConfigHelper.Instance.SaveConfig(sCfgJson);
                    LogHelper.LogInfo("[GSConfig] 配置变更, new config:" + sCfgJson);
                }
                else
                {
                    LogHelper.LogInfo("[GSConfig] 配置没有变化");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        void InsertVtConfigJson(string json)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(json))
                {
                    LogHelper.LogError("InsertVtConfigJson error, json is null.");
                    return;
                }

                JsonDocument jsonDocument = System.Text.Json.JsonDocument.Parse(json);
                JsonElement rootElement = jsonDocument.RootElement;
                // Only a numeric iDesktopShortcutSwitch equal to 1 changes state. A missing
                // property, 0 or any other number leaves DesktopShortcutSwitch as it was. A
                // non-number value makes TryGetInt32 throw InvalidOperationException, which the
                // catch logs.
                if (rootElement.TryGetProperty("iDesktopShortcutSwitch", out JsonElement desktopShortcutSwitch))
                {
                    if (desktopShortcutSwitch.TryGetInt32(out int desktopShortcutSwitchVal))
                    {
                        if (desktopShortcutSwitchVal == 1)
                        {
                            DesktopShortcutSwitch = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        #endregion appServerConfiger

    }
}
