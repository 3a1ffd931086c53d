/*
 * Module plugin that hosts the Voco entry. It builds the EntryLayout view and applies the light or
 * dark theme at start and on every skin event. Each bus data push lazily creates the one shared
 * VocoProxy and asks the server, at most once per 600 seconds, whether the entry should be shown.
 * The JSON reply is parsed into VocoServerConfig and copied into VocoUpdateHelper, then posted as
 * a ShowVocoEntry message on the proxy's bus. A failed config request is retried once after three
 * seconds on a background thread.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Threading;
using BelvaTra.Net;
using VelreNex.Voco;
using Wup;
using BelvaTra.Report;
using BelvaTra.VocoAgent.ViewModel;
using ZENTERIX;

namespace BelvaTra.VocoAgent
{
    public class PluginImpl : Plugin.Interface.IModulePlugin
    {
        /// <summary>
        /// Holds the most recently constructed plugin, assigned in the constructor.
        /// </summary>
        public static PluginImpl Instance;

        /// <summary>
        /// Each theme dictionary is loaded from the assembly on first use and then cached for later
        /// skin switches.
        /// </summary>
        ResourceDictionary DictThemeLight;
        ResourceDictionary DictThemeDark;

        public PluginImpl()
        {
            Instance = this;
            LogHelper.LogInfo("load VocoModule");

            // Applies the current skin at once, then follows later skin events; exceptions are
            // swallowed inside the handler.
            UpdateSkin(FXService.Instance.iSkinType);
            FXService.Instance.OnEventSkin += (s, e) => {
                try
                {
                    this.UpdateSkin(e);
                }
                catch
                {

                }
            };
        }

        void UpdateSkin(int iType)
        {
            try
            {
                // Skin type 0 selects the dark theme and 1 the light theme. Any other value leaves
                // both the resources and SkinHelper.bDarkSkin unchanged.
                if (iType == 0)
                {
                    if (DictThemeDark == null)
                    {
                        DictThemeDark = Application.LoadComponent(new Uri("/BelvaTra.VocoAgent;Component/Theme/DarkStyle.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                    }
                    SkinHelper.bDarkSkin = true;
                    // In WPF, merged dictionaries added later take precedence in resource lookup,
                    // so the theme added last wins.
                    Application.Current.Resources.MergedDictionaries.Add(this.DictThemeDark);
                }
                else if (iType == 1)
                {
                    if (DictThemeLight == null)
                    {
                        DictThemeLight = Application.LoadComponent(new Uri("/BelvaTra.VocoAgent;Component/Theme/LightStyle.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary;
                    }
                    SkinHelper.bDarkSkin = false;
                    Application.Current.Resources.MergedDictionaries.Add(DictThemeLight);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates a new EntryLayout on each call and adds it to the parent when one is given;
        /// returns null if construction throws.
        /// </summary>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            FrameworkElement obj = null;
            try
            {
                EntryLayout layout = new EntryLayout();
                obj = layout;
                if (parent != null)
                {
                    parent.Add(layout);
                }
            }
            catch
            {
            }
            return obj;
        }

        public override string GetModuleName()
        {
            return "BelvaTra.VocoAgent";
        }

        /// <summary>
        /// Proxy to the Voco process, created on the first SetBusData call and reused afterwards.
        /// </summary>
        public static VocoProxy voco = null;
        /// <summary>
        /// Each push makes sure the proxy exists and runs the throttled config check. It also
        /// reloads live items when cfg contains the EnterVocoPage type-name key.
        /// </summary>
        public override void SetBusData(Dictionary<string, object> cfg)
        {
            try
            {
                if (voco == null)
                    voco = new VocoProxy();

                GetIfShouldShowVocoEntry();

                if (cfg.ContainsKey(typeof(VelreNex.SolvoVo.EnterVocoPage).ToString()))
                {
                    VocoViewModel.Instance.ReqLivingItem();
                }

            }
            catch
            {
            }
        }

        //lastest last get time
        long lLastReqTime = 0;
        /// <summary>
        /// Throttled through lLastReqTime. A normal call within 600 seconds of the last request
        /// returns early, so calls at t=0 s and t=300 s send one request. A retry skips this check.
        /// </summary>
        private void GetIfShouldShowVocoEntry(bool retry = false)
        {
            try
            {
                var voco_path = VocoUpdateHelper.Instance.sVocoPath;
                // DateTime ticks are 100 ns, so the window is 6,000,000,000 ticks.
                if (!retry && DateTime.Now.Ticks - lLastReqTime < TimeSpan.FromSeconds(600).Ticks)
                    return;
                // The timestamp is recorded before sending, so a request that later fails still
                // counts against the window.
                lLastReqTime = DateTime.Now.Ticks;

                GetConfigReq req = new GetConfigReq();
                req.tId = FXService.Instance.UserId(true);
                Dictionary<string, string> test = new Dictionary<string, string>();
                // Requests the VoCoCfg variable from mobileui getConfig; OnReqConfigFinish later
                // reads the VoCoConfigJson entry of the reply.
                test.Add("VoCoCfg", "1");
                req.mpVariable = test;
                TafReq Req = new TafReq();
                Req.reqPack = WupHelper.MakeupPacket(req, "mobileui", "getConfig");
                Req.OnCallRsp = OnReqConfigFinish;
                if (retry)
                {
                    // Tags the request so the response handler can tell the retry apart and stop
                    // after it.
                    Req.reqContext = "retry";
                }
                NetService.Instance.Req(Req);
            }
            catch
            {
            }
        }

        private void OnReqConfigFinish(TafRsp obj)
        {
            try
            {
                // A failed call, a nonzero return code or a missing payload all count as failure.
                if (obj == null || obj.iSuccess != 0 || obj.retCode != 0 || obj.rspPack == null)
                {
                    LogHelper.LogError($"req config error!obj null?:{obj == null},obj.iSuccess={obj?.iSuccess},obj.retCode={obj?.retCode},obj.eReqMode={(obj != null ? obj.eReqMode.ToString() : null)}");
                    // The first failure schedules one retry after 3 seconds on a background
                    // thread. A failed retry only logs, so each failed cycle sends at most two
                    // requests.
                    if (obj?.reqContext?.ToString() == "retry")
                    {
                        LogHelper.LogError("req config error!");
                    }
                    else
                    {
                        Thread thread = new Thread(() =>
                        {
                            try
                            {
                                Thread.Sleep(3000);
                                GetIfShouldShowVocoEntry(true);
                            }
                            catch
                            {

                            }
                        })
                        {
                            IsBackground = true
                        };

                        thread.Start();
                        return;
                    }
                    return;
                }

                GetConfigRsp rsp = WupHelper.PacketToResp<GetConfigRsp>(obj.rspPack);
                if (rsp.mpConfig != null)
                {
                    string configJson = "";
                    if (rsp.mpConfig.ContainsKey("VoCoConfigJson"))
                    {
                        configJson = rsp.mpConfig["VoCoConfigJson"];
                    }

                    // Empty or whitespace JSON leaves VocoUpdateHelper unchanged and posts
                    // nothing.
                    if (!string.IsNullOrWhiteSpace(configJson))
                    {
                        VocoServerConfig config = System.Text.Json.JsonSerializer.Deserialize<VocoServerConfig>(configJson);

                        if (config != null)
                        {
                            // Enable and LiveRoomEntrySwtich count as on only when equal to 1. The
                            // URL and the tab names arrive URL-encoded and are decoded here.
                            VocoUpdateHelper.Instance.bShouldShowVoco = config.Enable == 1;
                            VocoUpdateHelper.Instance.sNewVersion = config.version;
                            VocoUpdateHelper.Instance.sDownLoadUrl = HttpUtility.UrlDecode(config.url);
                            VocoUpdateHelper.Instance.sPackageMd5 = config.md5;

                            VocoUpdateHelper.Instance.bShouldShowLiveRoom = config.LiveRoomEntrySwtich == 1;
                            string AudienceTabName = HttpUtility.UrlDecode(config.AudienceTabName);
                            string AnchorTabName = HttpUtility.UrlDecode(config.AnchorTabName);
                            string LiveRoomTabName = HttpUtility.UrlDecode(config.LiveRoomTabName);

                            string.Format("GetIfShouldShowVocoEntry get rsp NewVersion={0}, sUrl={1}, md5={2}, bShouldShowVoco={3}, bShouldShowLiveRoom:{4}", VocoUpdateHelper.Instance.sNewVersion, VocoUpdateHelper.Instance.sDownLoadUrl, VocoUpdateHelper.Instance.sPackageMd5, VocoUpdateHelper.Instance.bShouldShowVoco, VocoUpdateHelper.Instance.bShouldShowLiveRoom);

                            ShowVocoEntry showRsp = new ShowVocoEntry();
                            showRsp.bShow = VocoUpdateHelper.Instance.bShouldShowVoco;
                            showRsp.AudienceTabName = AudienceTabName;
                            showRsp.AnchorTabName = AnchorTabName;
                            showRsp.LiveRoomTabName = LiveRoomTabName;
                            // The live room entry can show only when the main entry shows.
                            showRsp.bLiveRoomShow = showRsp.bShow && VocoUpdateHelper.Instance.bShouldShowLiveRoom;

                            // The entry stays hidden unless the Voco executable exists at
                            // sVocoPath. For example, Enable=1 with no file on disk gives
                            // bShow=false and bLiveRoomShow=false.
                            if (VocoUpdateHelper.Instance.bShouldShowVoco && !string.IsNullOrEmpty(VocoUpdateHelper.Instance.sVocoPath) && File.Exists(VocoUpdateHelper.Instance.sVocoPath))
                            {
                                LogHelper.LogInfo("tell to show voco");
                            }
                            else
                            {
                                showRsp.bShow = false;
                                showRsp.bLiveRoomShow = false;
                                LogHelper.LogInfo("tell to hide voco");
                            }
                            // Nothing is posted if the proxy has not been created.
                            voco?.m_bus.PostMsg(showRsp);
                        }
                    }
                }
                else
                {
                    LogHelper.LogError("rsp.mpConfig is null");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
    }
}
