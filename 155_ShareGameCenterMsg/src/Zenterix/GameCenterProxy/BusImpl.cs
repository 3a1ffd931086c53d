/*
 * Receives Jce messages from the message bus and forwards eight message types to the game center
 * plugin. Each forward calls SetBusData with a one-entry dictionary whose key tells the plugin
 * what happened. The plugin must be handed in through SetGameCenterPlugin first; until then most
 * forwards are silently skipped, and GSStateReq requests that carry JSON log an error instead. For
 * GSStateReq, app-info JSON from an install-state report is cached per package name, so later
 * download or launch requests without JSON can reuse it. All failures inside BusRecv are logged
 * and not rethrown.
 */
using System;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using BelvaTra.Plugin.Interface;
using Wup.Jce;
using VelreNex.SolvoVo;
using Zenterix.GameCenterProxy.Helpers;
using VelreNex.MelveVex;

namespace Zenterix.GameCenterProxy
{
    public partial class BusImpl : IMsgBus
    {
        /// <summary>
        /// Stays null until SetGameCenterPlugin runs, and every forward checks it first.
        /// </summary>
        IModulePlugin _gameCenterPlugin = null;
        public static BusImpl Instance => lazyInstance.Value;

        /// <summary>
        /// Lazy creates one shared instance on the first read of Instance, even under concurrent
        /// access; the constructor is public, so objects constructed separately hold their own
        /// cache.
        /// </summary>
        private static readonly Lazy<BusImpl> lazyInstance = new Lazy<BusImpl>(() => new BusImpl());

        /// <summary>
        /// Maps a package name to the last sAppInfo JSON from an InstallState request, empty
        /// strings included; every access locks on the dictionary itself.
        /// </summary>
        readonly Dictionary<string, string> _packageNameToJson = new Dictionary<string, string>();

        public BusImpl()
        {
            // Runs when Instance is first read, because construction happens inside the Lazy
            // factory.
            this.RegiserMsg();
        }

        public void SetGameCenterPlugin(IModulePlugin plugin)
        {
            _gameCenterPlugin = plugin;
        }

        /// <summary>
        /// Lists the full type names this endpoint handles; BusRecv matches incoming messages by
        /// the same ToString names, so a type added here needs a branch there too.
        /// </summary>
        public override List<string> AllRegisters()
        {
            return new List<string> { typeof(ChangeGameEntrance).ToString(),
                 typeof(ShareGameCenterMsg.ShowGamePage).ToString(),
                 typeof(RefreshPage).ToString(),
                 typeof(ShareGameCenterMsg.H5Msg.GSStateReq).ToString(),
                 typeof(ShareGameCenterMsg.EnterGameDetailPage).ToString(),
                 typeof(ShareGameCenterMsg.GameApkInfo).ToString(),
                 typeof(ShareGameCenterMsg.GameRelateInfoVec).ToString(),
                 typeof(ShareGameCenterMsg.BannerGameCardInfo).ToString()
            };
        }

        public override void BusRecv(JceStruct jce, IMsgBus sender)
        {
            try
            {
                if (sender == this)//跳过自身消息
                {
                    return;
                }

                // Types are compared by full name string against the runtime type, so a message of
                // a derived type does not match its base type's branch.
                if (jce.GetType().ToString() == typeof(ChangeGameEntrance).ToString())
                {
                    var msgResp = Wup.WupHelper.JceToResp<ChangeGameEntrance>(jce);
                    // Only a zero iCode is forwarded, and the entry's value is null, so the key
                    // alone is the signal.
                    if (msgResp.iCode == 0)
                    {
                        _gameCenterPlugin?.SetBusData(new Dictionary<string, object> {{"changeGameEntrance", null}});
                    }
                }
                else if (jce.GetType().ToString() == typeof(ShareGameCenterMsg.ShowGamePage).ToString())
                {
                    // This branch and the others down to BannerGameCardInfo pass the received Jce
                    // object itself as the value.
                    _gameCenterPlugin?.SetBusData(new Dictionary<string, object> {{ "goBackGamePage", jce}});
                }
                else if (jce.GetType().ToString() == typeof(RefreshPage).ToString())
                {
                    _gameCenterPlugin?.SetBusData(new Dictionary<string, object> {{ "RefreshGamePage", null}});
                }
                else if (jce.GetType().ToString() == typeof(ShareGameCenterMsg.EnterGameDetailPage).ToString())
                {
                    _gameCenterPlugin?.SetBusData(new Dictionary<string, object> {{ "enterGameDetailPage", jce}});
                }
                else if (jce.GetType().ToString() == typeof(ShareGameCenterMsg.GameApkInfo).ToString())
                {
                    _gameCenterPlugin?.SetBusData(new Dictionary<string, object> {{ "GameApkInfo", jce}});
                }
                else if (jce.GetType().ToString() == typeof(ShareGameCenterMsg.GameRelateInfoVec).ToString())
                {
                    _gameCenterPlugin?.SetBusData(new Dictionary<string, object> {{ "GameSearchInfo", jce}});
                }
                else if (jce.GetType().ToString() == typeof(ShareGameCenterMsg.BannerGameCardInfo).ToString())
                {
                    _gameCenterPlugin?.SetBusData(new Dictionary<string, object> {{ "BannerGameCard", jce}});
                }
                else if (jce.GetType().ToString() == typeof(ShareGameCenterMsg.H5Msg.GSStateReq).ToString())
                {

                   var  changeGameState = Wup.WupHelper.JceToResp<ShareGameCenterMsg.H5Msg.GSStateReq>(jce);
                   var packageName = changeGameState.sPackageName;

                   // A blank package name ends handling for every operation type, since the cache
                   // is keyed by it.
                   if(string.IsNullOrWhiteSpace(packageName)){
                       LogHelper.LogError("GSStateReq packageName is Empty.");
                       return;
                   }

                    

                   if(changeGameState.OpType == ShareGameCenterMsg.H5Msg.GSOperateType.InstallState){

                        var json = changeGameState.sAppInfo;

                        lock (_packageNameToJson)
                        {
                            // The JSON is stored before the emptiness check, so an empty
                            // InstallState replaces any earlier cached JSON for that package with
                            // an empty value.
                            _packageNameToJson[packageName] = json;
                        }
                        LogHelper.LogInfo($"Received GSStateReq.InstallState, PackageName: {packageName}, Json: {json}.");

                        if (string.IsNullOrWhiteSpace(json))
                        {
                            return;
                        }

                        if (_gameCenterPlugin != null)
                        {
                            var dict = new Dictionary<string, object>{
                                { "GetInstallState", json}};
                            _gameCenterPlugin.SetBusData(dict);
                        }
                        else
                        {
                            LogHelper.LogError($"GameCenterPlugin not loaded, cannot handle GSStateReq.InstallState of {packageName}.");
                        }
                    }
                   else if(changeGameState.OpType == ShareGameCenterMsg.H5Msg.GSOperateType.DownloadApp)
                   {
                        var json = changeGameState.sAppInfo;
                        // Falls back to the cached InstallState JSON. For example, after an
                        // InstallState for "pkg" with "{...}", a DownloadApp for "pkg" with a
                        // blank sAppInfo forwards that cached JSON; a blank sAppInfo with no cache
                        // entry stops at the check below.
                        if(string.IsNullOrWhiteSpace(json)){
                            lock(_packageNameToJson){
                                if(_packageNameToJson.ContainsKey(packageName)){
                                    json = _packageNameToJson[packageName];
                                }
                            }
                        }
                       
                       LogHelper.LogInfo($"Received GSStateReq.DownloadApp, PackageName: {packageName}, JsonIsEmpty? {string.IsNullOrWhiteSpace(json)}.");

                        if (string.IsNullOrWhiteSpace(json))
                        {
                            return;
                        }

                        if (_gameCenterPlugin != null)
                        {
                            var dict = new Dictionary<string, object>{
                                { "HYGameEevntApkInstall", json}};
                            _gameCenterPlugin.SetBusData(dict);
                        }
                        else
                        {
                            LogHelper.LogError($"GameCenterPlugin not loaded, cannot handle GSStateReq.DownloadApp of {packageName}.");
                        }
                   }
                   else if(changeGameState.OpType == ShareGameCenterMsg.H5Msg.GSOperateType.LaunchApp)
                   {

                        // Uses the same fallback as DownloadApp, but the JSON goes out under the
                        // launch key; other OpType values fall through and do nothing.
                        var json =changeGameState.sAppInfo;
                        if(string.IsNullOrWhiteSpace(json)){
                            lock(_packageNameToJson){
                                if(_packageNameToJson.ContainsKey(packageName)){
                                    json = _packageNameToJson[packageName];
                                }
                            }
                        }
                       
                       LogHelper.LogInfo($"Received GSStateReq.LaunchApp, PackageName: {packageName}, JsonIsEmpty? {string.IsNullOrWhiteSpace(json)}.");

                        if (string.IsNullOrWhiteSpace(json))
                        {
                            return;
                        }

                        if (_gameCenterPlugin != null)
                        {
                            var dict = new Dictionary<string, object>{
                                { "HYGameEevntApkLaunch", json}};
                            _gameCenterPlugin.SetBusData(dict);
                        }
                        else
                        {
                            LogHelper.LogError($"GameCenterPlugin not loaded, cannot handle GSStateReq.LaunchApp of {packageName}.");
                        }
                   }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the exception does not reach the bus sender.
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
