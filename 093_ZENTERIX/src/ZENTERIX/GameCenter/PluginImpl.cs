/*
 * Serves as the GameCenter module's entry point for a host plugin framework. The host calls
 * CreateElement to get a view and SetBusData to send commands, each time passing a dictionary
 * whose keys choose the action. CreateElement builds a control for the first key it matches, adds
 * it to the given parent collection and returns it. It returns null when no key matches or a step
 * throws. SetBusData runs one branch per call in an else-if chain, so a dictionary carrying
 * several known keys acts only on the first one in that order. Some branches answer by writing
 * results back into the same dictionary, which the caller reads after the call; Jce payloads are
 * first turned into typed messages through WupHelper.JceToResp.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Zenterix.GameCenter.ExternalModule;
using Zenterix.GameCenter.GameAdvertise;
using Zenterix.GameCenter.GameButtonView;
using Zenterix.GameCenter.GameButtonView.ViewModel;
using Zenterix.GameCenter.GamePage;
using Zenterix.GameCenter.GamePage.ViewModel;
using Zenterix.GameCenter.Helpers;
using Zenterix.GameCenter.Model;
using Zenterix.GameCenter.View.GameSearch;
using Zenterix.GameCenter.View.GameSearch.ViewModel;
using BelvaTra.Plugin.Interface;
using ShareGameCenterMsg;
using Wup;

namespace Zenterix.GameCenter
{
    public class PluginImpl : BelvaTra.Plugin.Interface.IModulePlugin
    {
        /// <summary>
        /// Assigns the shared PluginManager.Instance, named "GameCenter", when the host constructs
        /// the plugin, which happens before any CreateElement or SetBusData call on it.
        /// </summary>
        public PluginImpl()
        {
            //插件管理器
            PluginManager.Instance = new PluginManager("GameCenter");
        }

        ///UI调用方法
        public override FrameworkElement CreateElement(UIElementCollection parent = null,
            Dictionary<string, object> cfg = null)
        {
            // Both arguments are required: with no parent to add to or no config to choose from,
            // nothing is built and null is returned.
            if (parent == null || cfg == null)
                return null;

            // Any exception while building a view is logged by its message only and falls through
            // to the null return below, so the host gets null instead of the exception.
            try
            {
                //生成游戏中心活动页面
                if (cfg.ContainsKey("LoadGameCenterPageView"))
                {
                    // The page is handed to the GamePageVm singleton to be set up before it is
                    // added to the parent.
                    var page = new GamePage.PageEntryLayout();
                    GamePage.ViewModel.GamePageVm.Instance.InitPageEntryLayout(page);
                    parent.Add(page);
                    return page;
                }

                // For these view keys only the presence of the key matters; its value is ignored.
                if (cfg.ContainsKey("LoadGameProgressView"))
                {
                    var item = new GamePage.GameNavi.MyGame.GameDownLoadProgress();
                    parent.Add(item);
                    return item;
                }

                if (cfg.ContainsKey("LoadGameButtonView"))
                {
                    // This is the only key whose value is read: it should be a Jce struct holding
                    // a GameBusinessMsgInfo, and a value of any other type becomes null after the
                    // as-cast.
                    var rsp = cfg["LoadGameButtonView"] as Wup.Jce.JceStruct;
                    var gameMsg = WupHelper.JceToResp<GameBusinessMsgInfo>(rsp);
                    // A missing message or one without AppGameInfo is logged and yields null, so
                    // no button is added to the parent.
                    if (gameMsg == null || gameMsg.AppGameInfo == null)
                    {
                        LogHelper.LogError("LoadGameButtonView error, rsp is null.");
                        return null;
                    }

                    var businessInfo = GameButtonVm.Instance.GetGameBusinessInfo(gameMsg);
                    var btn = new GameButtonView.GameBaseButton();
                    btn.InitDataVm(businessInfo);
                    var buttonInfo = gameMsg.ButtonInfo;
                    // Height, width, font size and corner radius from the message are applied only
                    // when ButtonInfo is present; otherwise the button is added without calling
                    // Init.
                    if (buttonInfo != null)
                    {
                        btn.Init(buttonInfo.BtnHeight, buttonInfo.BtnWidth, buttonInfo.BtnFontSize,
                            buttonInfo.BtnRadius);
                    }
                    parent.Add(btn);
                    return btn;
                }

                if (cfg.ContainsKey("LoadMyGameView"))
                {
                    var item = new GamePage.GameNavi.MyGame.MyGameView();
                    parent.Add(item);
                    return item;
                }

                if (cfg.ContainsKey("LoadGameSearchView"))
                {
                    var item = new GameSearchResultView();
                    parent.Add(item);
                    return item;
                }

                if (cfg.ContainsKey("SettingItem"))
                {
                    var item = new GameCenter.GamePage.GameSettings.UninstallSettingItem();
                    parent.Add(item);
                    return item;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }

            return null;
        }

        public override string GetModuleName()
        {
            return "Zenterix.GameCenter";
        }

        ///插件模块具体操作
        public override void SetBusData(Dictionary<string, object> cfg)
        {
            // Exceptions in any branch are caught and logged by message and do not propagate to
            // the host; result keys written before a throw stay in the dictionary.
            try
            {
                if (cfg.ContainsKey("InitGameCenter"))
                {
                    GamesManager.Instance.Init();
                    GameCenterManager.Instance.InitGameCenter();
                    GameCenterService.Instance.Init();
                    LogHelper.LogInfo("InitGameCenter...");
                }
                else if (cfg.ContainsKey(typeof(EnterGameCenterPage).ToString()))
                {
                    // The dictionary key is the type's full name from ToString, so the sender must
                    // use that same string as the key.
                    var rsp = cfg[typeof(EnterGameCenterPage).ToString()] as Wup.Jce.JceStruct;
                    if (rsp != null)
                    {
                        var oJceObj = WupHelper.JceToResp<EnterGameCenterPage>(rsp);
                        if (oJceObj == null)
                        {
                            LogHelper.LogError("recv go game center page msg error, rsp is null.");
                            return;
                        }

                        //处理页面打开
                        var needRefresh = true;
                        // needRefresh defaults to true; with a Refresh entry its text is parsed as
                        // a bool, and text that does not parse leaves isRefresh false, so "yes"
                        // turns refresh off.
                        if (cfg.ContainsKey("Refresh"))
                        {
                            bool.TryParse(cfg["Refresh"].ToString(), out bool isRefresh);
                            needRefresh = isRefresh;
                        }

                        oJceObj.NeedRefresh = needRefresh;
                        GamePageVm.Instance.RecvGoGameCenterPageMsg(oJceObj);
                    }
                }
                else if (cfg.ContainsKey(typeof(GameRelateInfoVec).ToString()))
                {
                    // The decoded related-game list replaces the current search results through
                    // GameSearchVm.InsertGameInfo.
                    var rsp = WupHelper.JceToResp<GameRelateInfoVec>(
                        cfg[typeof(GameRelateInfoVec).ToString()] as Wup.Jce.JceStruct);
                    if (rsp == null)
                    {
                        LogHelper.LogError("RefreshGameSearchView error, rsp is null.");
                        return;
                    }

                    GameSearchVm.Instance.InsertGameInfo(rsp.VecGameRelateInfo);
                }
                else if (cfg.ContainsKey(typeof(GameBusinessMsgInfo).ToString()))
                {
                    var rsp = cfg[typeof(GameBusinessMsgInfo).ToString()] as Wup.Jce.JceStruct;
                    // Refreshing needs both the raw struct and the target control under
                    // "GameButton"; if either is missing or of the wrong type, this branch does
                    // nothing.
                    if (rsp != null && cfg.ContainsKey("GameButton"))
                    {
                        var btn = cfg["GameButton"] as FrameworkElement;
                        if (btn != null)
                            GameButtonVm.Instance.RefreshGameBusinessInfo(rsp, btn);
                    }
                }
                else if (cfg.ContainsKey("CheckGameStation"))
                {
                    //检测游戏中心游戏目录配置。
                    var isSet = DeviceRequireHelper.Instance.CheckGameStation();
                    // The answer goes back into the caller's dictionary under GameStationStatus.
                    cfg["GameStationStatus"] = isSet;
                }
                else if (cfg.ContainsKey("CheckIsGameInstalled"))
                {
                    //验证应用是否已经安装。
                    var gameId = cfg["CheckIsGameInstalled"]?.ToString();
                    // A GameType 1 model carrying the id as ApkInfo is passed to AddGame, and the
                    // AppState of the entry it returns decides whether the app counts as ready; a
                    // null id gives a null ApkInfo.
                    var gameManageModel = new GameManageModel()
                    {
                        GameType = 1,
                        ApkInfo = gameId,
                    };
                    var isInstalled = GamesManager.Instance.AddGame(gameManageModel).AppState.IsAppReady();
                    cfg["GameInstalledStatus"] = isInstalled;
                }
                else if (cfg.ContainsKey("GetBtnReportName"))
                {
                    // Starts empty so that a missing or non-button element still yields an empty
                    // BtnReportName instead of no key at all.
                    var reportName = "";
                    var element = cfg["GetBtnReportName"] as FrameworkElement;
                    if (element != null && element is GameBaseButton btn)
                    {
                        reportName = btn.GetReportName();
                    }

                    cfg["BtnReportName"] = reportName;
                }
                else if (cfg.ContainsKey("InsertGameToRecentlyPlaying"))
                {
                    var rsp = cfg["InsertGameToRecentlyPlaying"] as Wup.Jce.JceStruct;
                    GameAdvManager.Instance.AddMiniGameToRecentlyPlaying(rsp);
                }
                else if (cfg.ContainsKey("UpdateRecentlyPlayingReport"))
                {
                    // The value must be a boxed double: an int or a string throws
                    // InvalidCastException here, which the outer catch logs. The callback is
                    // invoked only when one has been assigned.
                    var duration = (double)cfg["UpdateRecentlyPlayingReport"];
                    GamesManager.Instance.UpdateRecentlyPlayingReport?.Invoke(duration);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
