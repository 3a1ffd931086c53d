using System;
using System.Text.Json;
using BelvaTra.Login;
using VelreNex.Applet;
using VelreNex.WeChatGame;
using VelreNex.WelriVo;
using Zenterix.Advertise.WeChatGame.Model;
using Zenterix.Advertise.WeChatGame.WMPF;

namespace Zenterix.Advertise.WeChatGame
{
    /// <summary>
    /// Opens WeChat mini games for the ad controller: through the WMPF host when its plug-in is
    /// installed, else through the JS SDK; and hands it the login, config and launch news.
    /// </summary>
    internal class AppletGameHelper
    {
        public static AppletGameHelper Instance => Lazy.Value;
        private static readonly Lazy<AppletGameHelper> Lazy = new Lazy<AppletGameHelper>(() => new AppletGameHelper());

        private readonly WmpfHostHelper _wmpfHost = new WmpfHostHelper();
        private readonly JSSDKWrapper _jsSdk;

        /// <summary>
        /// Whether the ZenterixCoin experience task is on for mini games.
        /// </summary>
        public bool HyCoinExperience { get; set; }

        private AppletGameHelper()
        {
            _jsSdk = new JSSDKWrapper(_wmpfHost.AMSPostReport);
        }

        /// <summary>
        /// Opens the mini game an ad landing names; the ad's wx app JSON says which game and how.
        /// </summary>
        public async void HandleOpenAppletGameMsg(OpenMiniGame gameInfo)
        {
            try
            {
                if (gameInfo == null || string.IsNullOrEmpty(gameInfo.WxAdAppJson))
                {
                    WXAppletLog.LogError("[AppletGameHelper] open applet error, game info or wx app json is empty.");
                    return;
                }

                var appInfo = JsonSerializer.Deserialize<WxAdAppInfo>(gameInfo.WxAdAppJson);
                string wxType = WXToolsHelper.GetWxType(gameInfo.WxAdAppJson);
                var reportInfo = new WXAppletStartReprotInfo
                {
                    sWXAppId = appInfo?.WxAppId ?? "",
                    sGameName = appInfo?.WxAppName ?? "",
                    sIcon = appInfo?.WxAppIcon ?? "",
                    bAppletGame = wxType == "1",
                    sLaunchFrom = "advertise",
                };

                // Ads from the cloud are source 0.
                const int iAdFrom = 0;
                if (_wmpfHost.CanUsePlugin() && _wmpfHost.IsPluginEnable())
                {
                    await _wmpfHost.StartLaunchApplet(gameInfo, appInfo, iAdFrom, wxType, reportInfo);
                }
                else
                {
                    _jsSdk.OnOpenAppletGameMsg(gameInfo, iAdFrom, wxType, reportInfo);
                }
            }
            catch (Exception ex)
            {
                WXAppletLog.LogError("[AppletGameHelper] HandleOpenAppletGameMsg error: " + ex.Message);
            }
        }

        public void AppletStarted(string sWXAppId, bool bAppletGame, string sGameName, string sIcon, string sLaunchFrom)
        {
            WXAppletLog.LogInfo($"[AppletGameHelper] applet started, appId:{sWXAppId}, game:{bAppletGame}, name:{sGameName}, from:{sLaunchFrom}");
        }

        public void HandleServerConfig(AppServerCfg cfg)
        {
            WXAppletLog.LogInfo($"[AppletGameHelper] server config, keys:{cfg?.dictAllCfg?.Count ?? 0}");
        }

        public void HandleWxLoginResult(OpenWxLoginWndRsp rsp)
        {
            _wmpfHost.OnWxLoginResult(rsp);
        }

        public void HandleLoginStateChange(LoginStateChangeNotcie notice)
        {
            _wmpfHost.AcceptLoginChanged(notice);
        }

        public bool IsLoginWeChat()
        {
            return JSSDKWrapper.HasLoginWeChat();
        }

        public bool IsWxSdkEnable()
        {
            return _wmpfHost.IsPluginEnable();
        }

        public bool IsWxSdkCanInstall()
        {
            return _wmpfHost.CanUsePlugin();
        }

        public bool YybEverLoginWxLast30Day()
        {
            return _wmpfHost.IsEverLoginWXLast30Day();
        }
    }
}
