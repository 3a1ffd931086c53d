/*
 * Wraps an advertising plugin loaded from a DLL and sends it requests as bus-data dictionaries,
 * keyed by a name or by a payload type name. InitAdvertiseModule must run first: it loads the
 * plugin once and queues an init message. Until the plugin field is set, the other members return
 * null or false, or log and stop. OpenWxMiniGame reads landing settings from a game's extra string
 * map and packs them into serialized ad JSON. It then either sends that JSON directly and reports
 * a click, or wraps it in a mini-game acquisition request.
 */
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Scheduler;
using PriviZa;
using PriviZa.Landing;
using PriviZa.Report;
using ShareGameCenterMsg;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace DaldeVio.Helpers
{
    /// <summary>
    /// A process-wide singleton; every member works on the single plugin reference held by
    /// Instance.
    /// </summary>
    public class AdvertiseManager
    {
        #region Instance
        private static readonly Lazy<AdvertiseManager> Lazy = new Lazy<AdvertiseManager>(() => new AdvertiseManager());

        public static AdvertiseManager Instance => Lazy.Value;

        #endregion

        /// <summary>
        /// Null until InitAdvertiseModule loads the plugin, and still null if loading yields null.
        /// </summary>
        private IModulePlugin _advertisePlugin;
        public void InitAdvertiseModule()
        {
            try
            {
                if (_advertisePlugin == null)
                {
                    // Loaded only once; later calls reuse the existing plugin and only resend the
                    // init message.
                    _advertisePlugin = PluginService.Instance.LoadPlugin("Zenterix.Advertise.dll");
                }
                if (_advertisePlugin != null)
                {
                    // The init message goes to the plugin through TaskService.Current's scheduler,
                    // so this method returns before the plugin handles it.
                    Task.Factory.StartNew(() =>
                    {
                        // The key alone carries the request; its value is null.
                        Dictionary<string, object> busData = new Dictionary<string, object>() { { "InitAdvertiseModule", null } };
                        _advertisePlugin?.SetBusData(busData);
                    }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
                }
            }
            catch (Exception ex) { LogHelper.LogError(ex.Message); }
        }

        public FrameworkElement CreateAdvertiseElement(Grid gr, Dictionary<string, object> cfg)
        {
            if (gr == null)
            {
                return null;
            }
            else
            {
                // The plugin builds the element into the grid's children collection; the result is
                // null when no plugin is loaded, as well as when gr is null.
                return _advertisePlugin?.CreateElement(gr.Children, cfg);
            }
        }

        public bool SetAdvertiseBusData(Dictionary<string, object> cfg)
        {
            if (_advertisePlugin == null)
            {
                return false;
            }

            // True means only that the data was handed to the plugin; nothing about how the plugin
            // handled it is returned.
            _advertisePlugin.SetBusData(cfg);
            return true;
        }

        /// <summary>
        /// Returns 0 when extra is null, when the key is missing or when the value is not an
        /// integer; for example "abc" gives 0, because TryParse sets its out value to 0 when it
        /// fails.
        /// </summary>
        private int GetAdLandingType(Dictionary<string, string> extra)
        {
            if (extra == null)
            {
                return 0;
            }
            else
            {
                if (extra.ContainsKey("adLandingType"))
                {
                    int.TryParse(extra["adLandingType"], out int adLandingType);
                    return adLandingType;
                }

                return 0;
            }
        }

        /// <summary>
        /// This getter and the three that follow share one pattern: they return the mapped value
        /// when the key exists and an empty string otherwise.
        /// </summary>
        private string GetReqUniqueId(Dictionary<string, string> extra)
        {
            if (extra == null)
            {
                return "";
            }
            else
            {
                if (extra.ContainsKey("adenv_req_uniq_id"))
                {
                    return extra["adenv_req_uniq_id"];
                }

                return "";
            }
        }

        private string GetWxAdAppJson(Dictionary<string, string> extra)
        {
            if (extra == null)
            {
                return "";
            }
            else
            {
                if (extra.ContainsKey("wxAdAppJson"))
                {
                    return extra["wxAdAppJson"];
                }

                return "";
            }
        }

        private string GetServerContextStr(Dictionary<string, string> extra)
        {
            if (extra == null)
            {
                return "";
            }
            else
            {
                if (extra.ContainsKey("serverContextStr"))
                {
                    return extra["serverContextStr"];
                }

                return "";
            }
        }

        private string GetSlotCode(Dictionary<string, string> extra)
        {
            if (extra == null)
            {
                return "";
            }
            else
            {
                if (extra.ContainsKey("slotCode"))
                {
                    return extra["slotCode"];
                }

                return "";
            }
        }

        /// <summary>
        /// gameInfo must not be null; a null one throws inside the try block and is only logged.
        /// </summary>
        public void OpenWxMiniGame(MiniGameInfo gameInfo, string launchFrom = "")
        {
            try
            {
                if (_advertisePlugin == null)
                {
                    LogHelper.LogError("OpenWxMiniGame error, _advertisePlugin is null.");
                    return;
                }

                // Each lookup accepts a null extra map and falls back to 0 or an empty string.
                int adLandingType = GetAdLandingType(gameInfo.extra);
                string reqUniqueId = GetReqUniqueId(gameInfo.extra);
                string wxAdAppJson = GetWxAdAppJson(gameInfo.extra);
                string slotCode = GetSlotCode(gameInfo.extra);

                var advJson = new WxGameAdvJson();
                advJson.id = gameInfo.advId;
                advJson.slotCode = slotCode;
                advJson.landingType = adLandingType;
                advJson.landingUrl = gameInfo.landingUrl;
                advJson.sdkConf = gameInfo.sdkConfig;
                advJson.wxAdAppJson = wxAdAppJson; ;
                // The full extra map is also embedded as a JSON string, next to the keys already
                // copied into named fields.
                advJson.extra = JsonSerializer.Serialize(gameInfo.extra);

                var advJsonInfo = new AdvertiseLandingJson();
                advJsonInfo.ReqAdvType = 16;
                advJsonInfo.AdvJson = JsonSerializer.Serialize(advJson);
                advJsonInfo.sReqUniqId = reqUniqueId;
                // LaunchFrom is added only when a value is given; ??= creates the map if it is
                // still null.
                if (!string.IsNullOrEmpty(launchFrom))
                {
                    advJsonInfo.businessExtra ??= new Dictionary<string, string>();
                    advJsonInfo.businessExtra["LaunchFrom"] = launchFrom;
                }

                // Only this branch reports a click; the acquisition branch below sends no click
                // report from this class.
                if (gameInfo.isWash)
                {
                    // 冲量的直接跳转，不走游戏中心
                    Dictionary<string, object> bus = new Dictionary<string, object>();
                    // The payload's full type name is the bus key, as for the other typed messages
                    // this class sends.
                    bus.Add(advJsonInfo.GetType().ToString(), advJsonInfo);
                    _advertisePlugin.SetBusData(bus);

                    WxMiniGameClickTrack(gameInfo);
                }
                else
                {
                    var lading = new AcquireMiniGame();
                    lading.SlotCode = slotCode;
                    lading.AdJson = advJsonInfo;
                    lading.MpContext = gameInfo.mpContext;
                    // The request carries a single game id in its list.
                    lading.MiniGameIdList = new List<string>() { gameInfo.miniGameId };

                    Dictionary<string, object> bus = new Dictionary<string, object>();
                    bus.Add(lading.GetType().ToString(), lading);
                    _advertisePlugin.SetBusData(bus);
                }

                // The logged isAd value is the isWash flag.
                LogHelper.LogInfo($"OpenWxMiniGame finish, isAd:{gameInfo.isWash}, miniGameId:{gameInfo.miniGameId}, slotCode:{slotCode}");
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Returns early unless the game is a wash entry, so calling it for any other game sends
        /// nothing. It reads the same extra keys as OpenWxMiniGame, so the click report and the
        /// landing request carry matching ids and slot codes.
        /// </summary>
        private void WxMiniGameClickTrack(MiniGameInfo gameInfo)
        {
            //广告分析
            try
            {
                if (gameInfo is null || !gameInfo.isWash)
                {
                    return;
                }

                NewHsReportInfo reportInfo = new NewHsReportInfo()
                {
                    //广告卡片位置
                    AdStyle = $"card{gameInfo.indexPos}",

                    //点击区域
                    AdClickArea = "button", //button 按钮  image 图片  other 其他
            
                    //关闭类型   任务卡关闭按钮触发时传该字段  
                    CloseType = "" //close：蒙层内X button：关闭按钮   mask：蒙层空白处
                };

                var advanceInfo = new AdvertiseTrackNotice()
                {
                    TrackType = 2, //埋点类型，2-点击埋点，默认0
                    ShowType = 16, //广告类型, 2-大窗，跑马灯，16-完全自定义
                    Id = gameInfo.advId, //广告打点 customid
                    LandingUrl = gameInfo.landingUrl, //落地链接
                };

                int adLandingType = GetAdLandingType(gameInfo.extra);
                // The parsed integer is cast directly to the enum, so a number with no named
                // member still casts without error.
                advanceInfo.LandingType = (EAdLandingType)adLandingType; //广告落地页类型
                advanceInfo.adenvReqUniqId = GetReqUniqueId(gameInfo.extra);

                advanceInfo.TraceId = gameInfo.traceId;
                advanceInfo.TemplateId = gameInfo.templateId;
                advanceInfo.ElementId = gameInfo.elementId;
                advanceInfo.slotCode = GetSlotCode(gameInfo.extra);
                advanceInfo.NewAdHsReportInfo = reportInfo;

                Dictionary<string, object> bus = new Dictionary<string, object>();
                bus.Add(advanceInfo.GetType().ToString(), advanceInfo);
                // Uses _advertisePlugin without a null check; this method is only reached from
                // OpenWxMiniGame after that check has passed.
                _advertisePlugin.SetBusData(bus);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
