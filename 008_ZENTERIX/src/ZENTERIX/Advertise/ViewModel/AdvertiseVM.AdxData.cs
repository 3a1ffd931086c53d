/*
 * Turns ad server replies into display models and keeps per-ad bookkeeping in maps keyed by the
 * ad's uuid. A reply passes through GetSlotAd or GetMultiSlotAd, then GetAd, GetMultiAd or GetAds.
 * GetAdvertiseInfo then builds an AdvertiseInfo and files the ad's extra data, server context,
 * mini-program data and WeGame data under that uuid. AddSdkConfig fills the same maps from a
 * tracking config whose uuid comes from its SDK JSON, and the Get…ByAdId and GetAdSe readers later
 * look values up by that key. Each failed check in the response readers is logged and reported
 * through OnFunnelRspTrack before null is returned. GetMpExtInfo builds the environment map for
 * outgoing requests and stamps it with a fresh request id.
 */
using AdxServer;
using Zenterix.Advertise.AMSPcSdk;
using Zenterix.Advertise.Helper;
using Zenterix.Advertise.Model;
using Zenterix.Advertise.View;
using Zenterix.Advertise.WeChatGame;
using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Management;
using BelvaTra.Net;
using BelvaTra.Tools;
using BelvaTra.UI;
using PriviZa;
using PriviZa.Report;
using PriviZa.Req;
using PriviZa.Rsp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QRCoder;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Advertise.ViewModel
{
    public partial class AdvertiseVM : ViewModelBase
    {
        /// <summary>
        /// Runs as async void, so every exception must be caught here. The request is skipped when
        /// the stored SllExpireTime lies no more than 30 days before now: a stamp 10 days old gives
        /// 10 ≤ 30 and returns, while one 40 days old sends the request. A stamp in the future
        /// gives a negative difference and also skips. With no _advConfig the request is always
        /// sent.
        /// </summary>
        private async void Check360CookieMapping()
        {
            bool checkSuccess = false;
            try
            {
                bool needReport = true;

                if (_advConfig != null)
                {
                    long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    var expireTime = _advConfig.SllExpireTime;
                    var differenceTime = (DateTimeOffset.FromUnixTimeSeconds(now).UtcDateTime - DateTimeOffset.FromUnixTimeSeconds(expireTime).UtcDateTime);
                    if (differenceTime.TotalDays <= 30)
                    {
                        needReport = false;
                    }
                }

                if (!needReport)
                {
                    return;
                }

                // The tck value is the MD5 of the user's sGuid, the same value GetMapEnv sends as
                // adenv_sll_tck.
                string md5Guid = StringTools.NewGetStringMD5(FXService.Instance.UserId().sGuid);
                int iStatusCode = await ReportHttpClientService.ReportGetAsync($"https://ckmap.mediav.com/m?tid=657&tck={md5Guid}");

                // Only an HTTP 200 counts as success; any other status leaves checkSuccess false,
                // so ChangeSllExpireTime is not called.
                checkSuccess = iStatusCode == 200;

                LogUtils.Log("Advertise", $"Check360CookieMapping finish: {checkSuccess}, iStatusCode:{iStatusCode}");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
            finally
            {
                // The finally block also runs after the early return and after an exception, but
                // checkSuccess is still false on those paths, so the stamp changes only after a
                // 200 reply.
                if (checkSuccess)
                {
                    ChangeSllExpireTime();
                }
            }

        }

        /// <summary>
        /// 读取广告系统调试配置文件
        /// </summary>
        /// <param name="optionName"></param>
        public string GetDebugString(string optionName)
        {
            try
            {
                // Reads the optionName entry of the DebugOption section from the debug file into a
                // 2048-character buffer; the empty default means a missing entry comes back as an
                // empty string.
                StringBuilder temp = new StringBuilder(2048);
                GetPrivateProfileString("DebugOption", optionName, "", temp, 2048, @"C:\huyatest1111.test");
                return temp.ToString();
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", $"GetAdvertiseInfo Exception: {e}");
            }
            // A read that throws is logged and also gives an empty string, so callers see it the
            // same way as a missing option.
            return "";
        }

        /// <summary>
        /// 记录开播唯一key
        /// </summary>
        private string GetServerContextStr(string key)
        {
            // A blank key and an unknown key both give an empty string; only the log tells them
            // apart.
            if (string.IsNullOrWhiteSpace(key))
            {
                LogUtils.Error("Advertise", $"GetServerContextStr error, key is null.");
                return "";
            }

            if (_mapServerContextStr.ContainsKey(key))
            {
                return _mapServerContextStr[key];
            }
            return "";
        }

        /// <summary>
        /// 记录开播唯一key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="context"></param>
        private void SaveServerContextStr(string key, string context)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                LogUtils.Error("Advertise", $"SaveServerContextStr error, key is null.");
                return;
            }

            // A blank context is never stored, so an earlier value for the key is kept rather than
            // cleared.
            if (string.IsNullOrWhiteSpace(context))
            {
                LogUtils.Error("Advertise", $"SaveServerContextStr error, context is null, key:{key}");
                return;
            }

            // Insert or overwrite, so the last non-blank context saved for a key wins.
            if (_mapServerContextStr.ContainsKey(key))
            {
                _mapServerContextStr[key] = context;
            }
            else
            {
                // TryAdd returns false instead of throwing if the key has appeared since the
                // check, leaving the value already there.
                _mapServerContextStr.TryAdd(key, context);
            }
        }

        /// <summary>
        /// 获取广告打点信息key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="advType">广告位</param>
        /// <returns></returns>
        private string GetAdSe(string key, int advType)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                LogUtils.Error("Advertise", $"GetAdSe error, key is null.");
                return "";
            }

            string se = "";
            // _mapSe is read and written only under a lock on the map itself, unlike the other
            // maps here; any new access to it needs the same lock.
            lock (_mapSe)
            {
                if (_mapSe.ContainsKey(key))
                {
                    se = _mapSe[key];
                }
            }

            // A missing entry and a blank stored value both end here; advType is used only to name
            // the slot in this log.
            if (string.IsNullOrWhiteSpace(se))
            {
                LogUtils.Error("Advertise", $"e param is empty! key:{key}, 广告位:{(EAdvertiseType)advType}");
            }
            return se;
        }

        /// <summary>
        /// 保存广告打点信息key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="se"></param>
        private void SaveAdSe(string key, string se)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                LogUtils.Error("Advertise", $"SaveAdSe error, key is null.");
                return;
            }

            // Blank se values are dropped, so GetAdSe keeps returning the earlier value for the
            // key, or an empty string if none was saved.
            if (string.IsNullOrWhiteSpace(se))
            {
                LogUtils.Error("Advertise", $"SaveAdSe error, se is null, key:{key}");
                return;
            }

            lock (_mapSe)
            {
                if (_mapSe.ContainsKey(key))
                {
                    _mapSe[key] = se;
                }
                else
                {
                    // Add cannot meet an existing key here because the check and the Add run under
                    // the same lock.
                    _mapSe.Add(key, se);
                }
            }
        }

        /// <summary>
        /// 新增广告的sdk配置 注意：sdk配置根据返回广告的uuid区分
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sdkConfig"></param>
        private void AddAdSdkConfig(string key, string sdkConfig)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                LogUtils.Error("Advertise", $"AddAdSdkConfig error, key is null.");
                return;
            }

            if (string.IsNullOrWhiteSpace(sdkConfig))
            {
                LogUtils.Error("Advertise", $"AddAdSdkConfig error, sdkConfig is null, key:{key}");
                return;
            }

            // The key is the ad's uuid, so each ad keeps its own SDK config string, and a later
            // call with the same key replaces it.
            if (_mapAdvSdkConfig.ContainsKey(key))
            {
                _mapAdvSdkConfig[key] = sdkConfig;
            }
            else
            {
                _mapAdvSdkConfig.TryAdd(key, sdkConfig);
            }
        }

        /// <summary>
        /// 获取广告的sdk配置  注意：sdk配置根据返回广告的uuid区分
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetAdSdkConfigByAdId(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                LogUtils.Error("Advertise", $"GetAdSdkConfigByAdId error, key is null.");
                return "";
            }

            // Reads the map that AddAdSdkConfig fills through WxAdAppHandle; an empty string means
            // no config was stored for this uuid.
            if (_mapAdvSdkConfig.ContainsKey(key))
            {
                return _mapAdvSdkConfig[key];
            }
            return "";
        }


        /// <summary>
        /// 新增广告的微信小程序额外信息 注意：额外信息根据返回广告的uuid区分
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wxAppJson"></param>
        private void AddWxAdExtra(string key, string wxAppJson)
        {
            // Only the JSON is checked here, not the key. A blank JSON leaves any earlier entry
            // for the key in place.
            if (string.IsNullOrWhiteSpace(wxAppJson))
            {
                return;
            }

            if (_mapWxAdExtra.ContainsKey(key))
            {
                _mapWxAdExtra[key] = wxAppJson;
            }
            else
            {
                _mapWxAdExtra.TryAdd(key, wxAppJson);
            }
        }

        /// <summary>
        /// 获取广告的微信小程序额外信息 注意：额外信息根据返回广告的uuid区分
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private string GetWxAdExtraByAdId(string key)
        {
            // Returns an empty string when the uuid has no mini-program data.
            if (_mapWxAdExtra.ContainsKey(key))
            {
                return _mapWxAdExtra[key];
            }
            return "";
        }

        /// <summary>
        /// 新增广告额外信息 注意：额外信息根据返回广告的uuid区分
        /// </summary>
        /// <param name="key"></param>
        /// <param name="extraDict"></param>
        private void AddAdExtra(string key, Dictionary<string, string> extraDict)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                LogUtils.Error("Advertise", $"AddAdExtra error, key is null.");
                return;
            }

            if (extraDict == null)
            {
                LogUtils.Error("Advertise", $"AddAdExtra error, extraDict is null, key:{key}");
                return;
            }

            // The extra dictionary from the ad is stored as given, and a later call with the same
            // uuid replaces it.
            if (_mapAdExtra.ContainsKey(key))
            {
                _mapAdExtra[key] = extraDict;
            }
            else
            {
                _mapAdExtra.TryAdd(key, extraDict);
            }
        }

        /// <summary>
        /// 获取广告额外信息 注意：额外信息根据返回广告的uuid区分
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetAdExtraByAdId(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                LogUtils.Error("Advertise", $"GetAdExtraByAdId error, key is null.");
                return null;
            }

            // Returns null, not an empty dictionary, when the key is blank or unknown, so callers
            // must null-check.
            if (_mapAdExtra.ContainsKey(key))
            {
                return _mapAdExtra[key];
            }
            return null;
        }

        /// <summary>
        /// 新增广告的腾讯游戏呼唤信息 注意：额外信息根据返回广告的uuid区分
        /// </summary>
        /// <param name="key">HyAdv_ 加 广告sdk侧返回的 uuid</param>
        /// <param name="json"></param>
        private void AddWeGameLandingJson(string key, string json)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                LogUtils.Error("Advertise", $"AddWeGameLandingJson error, key is null.");
                return;
            }

            if (string.IsNullOrWhiteSpace(json))
            {
                LogUtils.Error("Advertise", $"AddWeGameLandingJson error, json is null, key:{key}");
                return;
            }

            // GetAdvertiseInfo calls this only when the ad's landing type is WeGame, so within
            // this file entries exist only for such ads.
            if (_mapWeGameLandingJson.ContainsKey(key))
            {
                _mapWeGameLandingJson[key] = json;
            }
            else
            {
                _mapWeGameLandingJson.TryAdd(key, json);
            }
        }

        /// <summary>
        /// 获取广告的腾讯游戏呼唤信息 注意：额外信息根据返回广告的uuid区分
        /// </summary>
        /// <param name="key">HyAdv_ 加 广告sdk侧返回的 uuid</param>
        /// <returns></returns>
        private string GetWeGameLandingJsonByAdId(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                LogUtils.Error("Advertise", $"GetWeGameLandingJsonByAdId error, key is null.");
                return "";
            }

            if (_mapWeGameLandingJson.ContainsKey(key))
            {
                return _mapWeGameLandingJson[key];
            }
            return "";
        }


        /// <summary>
        /// 生成uuid
        /// </summary>
        /// <returns></returns>
        private string GetAdvUuid()
        {
            // The prefix is followed by a GUID in its default hyphenated form of 36 characters.
            // AddSdkConfig falls back to this when the SDK JSON has no uuid.
            return $"HyAdv_{System.Guid.NewGuid().ToString()}";
        }

        /// <summary>
        /// pc环境信息
        /// </summary>
        /// <returns></returns>
        private AdxServer.PCWebDevice GetPcWebDevice()
        {
            // GetMpExtInfo serializes this object with System.Text.Json as sdk_device_info, so
            // these property names become the JSON field names.
            return new AdxServer.PCWebDevice()
            {
                deviceId = BelvaTra.Management.Utils.GetDeviceID(),
                type = 8,
                ua = this.PcUa,
            };
        }

        /// <summary>
        /// 获取拓展环境信息
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetMapEnv(string adenvReqUniqId)
        {
            // Every value in the returned map is a string, so the SDK and helper booleans become
            // "1" or "0"; for example, an installed WeChat client gives installVx "1".
            SdkInfo sdkInfo = SharpWrapper.GetSdkInfo();

            string wechatVersion = sdkInfo.WeChatVersion;
            int isInstallWe = sdkInfo.WeChatInstalled ? 1 : 0;
            int isPcRunVt = 1;
            string queryPlatform = "8";

            string adEnvSQIMEI32 = QiMei.GetQiMei32();

            int installYybSdk = AppletGameHelper.Instance.IsWxSdkEnable() ? 1 : 0;
            int unableInstallYybSdk = !AppletGameHelper.Instance.IsWxSdkCanInstall() ? 1 : 0;
            int hadLoginwx = AppletGameHelper.Instance.IsLoginWeChat() ? 1 : 0;

            // This is the same MD5 of the user's sGuid that Check360CookieMapping sends, so both
            // report one tck value.
            string adEnvTck = StringTools.NewGetStringMD5(FXService.Instance.UserId().sGuid);

            int yybEverLoginWxLast30Day = AppletGameHelper.Instance.YybEverLoginWxLast30Day() ? 1 : 0;

            string gameSession = SharpWrapper.GetGameSession();

            // innerSecondQuery and pcRunVt are constant. The passed-in request id goes under
            // adenv_req_uniq_id, the key name that AdEnvReqUniqIdHandle later reads from an ad's
            // extra data.
            return new Dictionary<string, string>()
            {
                {"queryPlatform", queryPlatform },
                {"innerSecondQuery", "0"},
                {"pcRunVt", isPcRunVt.ToString()},
                {"installVx", isInstallWe.ToString()},
                {"wxInstallVersion", wechatVersion }, //微信版本
                {"adenv_sQIMEI32", adEnvSQIMEI32 },
                {"adenv_installYybSdk", installYybSdk.ToString() },
                {"adenv_unableInstallYybSdk", unableInstallYybSdk.ToString() },
                {"adenv_hadLoginwx", hadLoginwx.ToString() },
                {"adenv_req_uniq_id", adenvReqUniqId },
                {"adenv_sll_tck", adEnvTck },
                {"adenv_wegame_version", sdkInfo.WeGameVersion },
                {"adenv_pc_sdk_version", sdkInfo.AmsSdkVersion },
                {"adenv_open_miniprogram_last30", yybEverLoginWxLast30Day.ToString() },
                {"gameSessionInfos", gameSession }
            };
        }

        /// <summary>
        /// 获取主播信息
        /// </summary>
        /// <param name="anchorInfo"></param>
        /// <returns></returns>
        private Presenter GetPresenter(AdvReq anchorInfo)
        {
            // Returns an empty Presenter rather than null when no request is given; the anchor pid
            // is sent as a string.
            Presenter presenter = new Presenter();
            if (null != anchorInfo)
            {
                presenter.nick = anchorInfo.AnchorName;
                presenter.uid = anchorInfo.AnchorPid.ToString();
            }
            return presenter;
        }

        /// <summary>
        /// 内容信息,推广内容,比如直播间信息
        /// </summary>
        /// <param name="roomInfo"></param>
        /// <returns></returns>
        private Content GetContent(AdvReq roomInfo)
        {
            // As with GetPresenter, a null request gives an empty Content, and the game id is
            // converted to a string.
            Content content = new Content();
            if (null != roomInfo)
            {
                content.gameId = roomInfo.GameId.ToString();
                content.gameName = roomInfo.GameName;
                content.title = roomInfo.LiveDesc;
            }
            return content;
        }

        /// <summary>
        /// Builds an id from the milliseconds since 1970 on the local clock (DateTime.Now, not
        /// UTC), an underscore and a random number from 0 to 9999, for example 12345678_42. A new
        /// Random is created on each call, and a failure gives an empty string.
        /// </summary>
        private string GetAdEnvReqUniqId()
        {
            try
            {
                Random random = new Random();
                TimeSpan t = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                return $"{Convert.ToInt64(t.TotalMilliseconds)}_{random.Next(10000)}";
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
            return "";
        }

        /// <summary>
        /// 获取拓展请求信息，暂时有设备ID、直播间信息、环境信息
        /// </summary>
        private Dictionary<string, string> GetMpExtInfo()
        {
            try
            {
                // One id is made per call and used both inside GetMapEnv and in the assignment
                // below, so the map carries a single adenv_req_uniq_id.
                string adEnvReqUniqId = GetAdEnvReqUniqId();
                var mapEnv = GetMapEnv(adEnvReqUniqId);
                // The device object is serialized once into a JSON string because the map holds
                // only strings.
                string webDeviceStr = System.Text.Json.JsonSerializer.Serialize(GetPcWebDevice());
                // 放在这里避免重复序列化
                if (!mapEnv.ContainsKey("sdk_device_info"))
                {
                    mapEnv.Add("sdk_device_info", webDeviceStr);
                }
                else
                {
                    mapEnv["sdk_device_info"] = webDeviceStr;
                }
                mapEnv["adenv_req_uniq_id"] = adEnvReqUniqId;
                return mapEnv;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
            // Any exception gives null instead of a partial map, so callers must handle null.
            return null;
        }


        /// <summary>
        /// 获取PC端广告信息
        /// </summary>
        /// <param name="obj">服务器返回的信息</param>
        /// <returns></returns>
        private AdxServer.SlotAd GetSlotAd(int type, Dictionary<string, object> context, TafRsp obj)
        {
            try
            {
                // Checks run from transport to payload: transport success and packet, server
                // retCode, decoding to AdRsp, AdRsp code 200, then a data list. Each failure is
                // funnel-tracked with DefaultContent and logged with the slot type before null is
                // returned.
                if (obj.iSuccess != 0 || null == obj.rspPack)
                {
                    string log = $"adv req error, adv type is {type}, obj.iSuccess:{obj.iSuccess}, obj.rspPack is null";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }

                if (obj.retCode != 0)
                {
                    string log = $"adv req error, adv type is {type}, obj.retCode:{obj.retCode}";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Log("Advertise", log);
                    return null;
                }
                // PacketToResp decodes the raw packet into AdRsp, and a null result is treated as
                // a failed decode.
                AdxServer.AdRsp rsp = Wup.WupHelper.PacketToResp<AdxServer.AdRsp>(obj.rspPack);
                if (null == rsp)
                {
                    string log = $"adv req error, adv type is {type}, rsp is null";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Log("Advertise", log);
                    return null;
                }

                if (rsp.code != 200)
                {
                    string log = $"adv req error, adv type is {type}, rsp.code:{rsp.code}, rsp.message:{rsp.message}";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }
                if (rsp.data == null)
                {
                    string log = $"adv req error, adv type is {type}, rsp.data is null";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }
                // 目前一个ad位只会请求一个广告
                return rsp.data.FirstOrDefault(data => null != data);
            }
            catch (System.Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
            return null;
        }

        /// <summary>
        /// 获取指定广告位的广告信息
        /// </summary>
        /// <param name="obj">服务器返回的信息</param>
        /// <returns></returns>
        private AdxServer.SlotAd GetMultiSlotAd(int type, Dictionary<string, object> context, TafRsp obj)
        {
            try
            {
                if (obj.iSuccess != 0 || null == obj.rspPack)
                {
                    string log = string.Format("adv req error, adv type is {0}, obj.iSuccess:{1}, obj.rspPack is null", type, obj.iSuccess);
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }

                if (obj.retCode != 0)
                {
                    string log = string.Format("adv req error, adv type is {0}, obj.retCode:{1}", type, obj.retCode);
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Log("Advertise", log);
                    return null;
                }

                AdxServer.AdRsp rsp = Wup.WupHelper.PacketToResp<AdxServer.AdRsp>(obj.rspPack);
                if (null == rsp)
                {
                    string log = string.Format("adv req error, adv type is {0}, rsp is null", type);
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Log("Advertise", log);
                    return null;
                }

                if (rsp.code != 200)
                {
                    string log = string.Format("adv req error, adv type is {0}, rsp.code:{1}, rsp.message:{2}", type, rsp.code, rsp.message);
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }
                if (rsp.data == null)
                {
                    string log = string.Format("adv req error, adv type is {0}, rsp.data is null", type);
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }

                // Picks the slot whose id equals the requested ad type, so a reply covering
                // several slots yields the one asked for; for example, type 3 with slots 1 and 3
                // returns the second slot.
                foreach (var data in rsp.data)
                {
                    if (data.id == type)
                    {
                        return data;
                    }
                }

                {
                    // No slot matched the type, so this case is tracked and logged like the
                    // earlier failures.
                    string log = string.Format("adv type error, adv type is {0}, rsp.data.type != input type", type);
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }
            }
            catch (System.Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
            return null;
        }

        /// <summary>
        /// Takes the first non-null ad of a slot and skips null entries, so for ads [null, A, B] it
        /// returns A. A null slot, a null ads list or an all-null list each return null after
        /// tracking.
        /// </summary>
        private AdxServer.Ad GetAd(int type, Dictionary<string, object> context, AdxServer.SlotAd rsp)
        {
            try
            {
                if (null == rsp)
                {
                    string log = $"adv req error, adv type is {type}, AdxServer.SlotAd is null.";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }

                if (rsp.ads == null)
                {
                    string log = $"adv req error, adv type is {type}, List<AdxServer.Ad> ads is null.";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }

                AdxServer.Ad ad = rsp.ads.FirstOrDefault(a => a != null);

                if (null == ad)
                {
                    string log = $"adv req error, adv type is {type}, AdxServer.Ad is null.";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }

                LogUtils.Log("Advertise", $"GetAd finish, slotAd.id:{rsp.id}, adType:{(EAdvertiseType)type}, adId:{ad.id}");
                return ad;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
            return null;
        }

        /// <summary>
        /// Returns the slot's whole ad list, null entries included, after the same slot checks as
        /// GetAd; an empty list is returned as it is.
        /// </summary>
        private List<AdxServer.Ad> GetMultiAd(int type, Dictionary<string, object> context, AdxServer.SlotAd rsp)
        {
            try
            {
                if (null == rsp)
                {
                    string log = $"adv req error, adv type is {type}, AdxServer.SlotAd is null.";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }

                if (rsp.ads == null)
                {
                    string log = $"adv req error, adv type is {type}, List<AdxServer.Ad> ads is null.";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }

                var ad = rsp.ads;

                if (ad == null)
                {
                    string log = $"adv req error, adv type is {type}, AdxServer.Ad is null.";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }

                LogUtils.Log("Advertise", $"GetAd finish, slotAd.id:{rsp.id}, adType:{(EAdvertiseType)type}");
                return ad;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
            return null;
        }

        /// <summary>
        /// Like GetMultiAd, this returns the slot's list unfiltered, so callers must skip null ads
        /// and handle an empty list.
        /// </summary>
        private List<AdxServer.Ad> GetAds(int type, Dictionary<string, object> context, AdxServer.SlotAd rsp)
        {
            try
            {
                if (null == rsp)
                {
                    string log = $"adv req error, adv type is {type}, AdxServer.SlotAd is null.";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }

                if (rsp.ads == null)
                {
                    string log = $"adv req error, adv type is {type}, List<AdxServer.Ad> ads is null.";
                    OnFunnelRspTrack(null, context, (int)RspTrackContentExt.Content.DefaultContent, log);
                    LogUtils.Error("Advertise", log);
                    return null;
                }

                LogUtils.Log("Advertise", $"GetAds finish, slotAd.id:{rsp.id}, adType:{(EAdvertiseType)type}");
                return rsp.ads;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
            return null;
        }


        /// <summary>
        /// Maps one ad and its impression into an AdvertiseInfo, fills default display text, then
        /// files the ad's extra data under the ad's uuid. Order matters: the landing type is set
        /// before the WeGame check reads it, and AdvUuid is read only after AdSdkConfigHandle has
        /// been given res. Any exception, including a null ad, a null ad id or a null imp, returns
        /// null.
        /// </summary>
        private AdvertiseInfo GetAdvertiseInfo(AdxServer.Imp imp, AdxServer.Ad ad, string adEnvReqUniqId)
        {
            try
            {
                AdvertiseInfo res = new AdvertiseInfo()
                {
                    Id = ad.id,
                    AdPlatform = GetAdvPlatform(ad.id),
                    ImageUrl = ad.imageUrl,
                    IconUrl = ad.iconUrl,
                    TraceId = ad.traceid,
                    TemplateId = ad.templateId,
                    ShowSec = ad.showSec,
                    Tags = ad.tags,
                    SlotCnt = imp.slotCnt,
                    SlotCode = imp.slotCode,
                    AdEnvReqUniqId = adEnvReqUniqId,
                    adExtCommonInfo = ad.adExtCommonInfo,
                    ImageMaterialShowRatio = ad.imageMaterialShowRatio
                };

                // Blank server text falls back to built-in defaults for the action button, title
                // and brand; Description has no default and stays unset when blank.
                string tmpActionTxt = "了解详情";
                if (!string.IsNullOrWhiteSpace(ad.actionTxt)) tmpActionTxt = ad.actionTxt;
                res.ActionTxt = tmpActionTxt;

                string tmpTitle = "邀您体验，不容错过";
                if (!string.IsNullOrWhiteSpace(ad.title)) tmpTitle = ad.title;
                res.Title = tmpTitle;

                string tmpBrand = "精彩推荐";
                if (!string.IsNullOrWhiteSpace(ad.brand)) tmpBrand = ad.brand;
                res.Brand = tmpBrand;
                if (!string.IsNullOrWhiteSpace(ad.description)) res.Description = ad.description;

                // ElementId is set only when the ad has an element block.
                if (null != ad.element) res.ElementId = ad.element.elementId;

                AdSdkConfigHandle(ad.sdkConf, res);

                bool bHasExtra = null != ad.extra;
                bool bHasLandingPageKey = false;
                bool bHasServerContextStrKey = false;

                bool bHasWeGameLandingJsonKey = false;


                if (bHasExtra)
                {
                    // This uuid keys the extra, context, mini-program, SDK config and WeGame maps
                    // for this ad, so later lookups by ad id must use the same value.
                    string advUuid = res.AdvUuid;
                    AddAdExtra(advUuid, ad.extra);
                    if (ad.extra.ContainsKey(LandingPageKey))
                    {
                        string landing = ad.extra[LandingPageKey];
                        if (!string.IsNullOrWhiteSpace(landing))
                        {
                            // A non-numeric landing value leaves tmpLandingType at 0, so "abc"
                            // becomes landing type 0 while bHasLandingPageKey is still set to
                            // true.
                            int.TryParse(landing, out int tmpLandingType);
                            res.LandingType = (EAdLandingType)tmpLandingType;


                            // Mini-program ads also store their SDK config and mini-program JSON;
                            // imp.id is passed as the type only for WxAdAppHandle's log lines.
                            if (res.LandingType == EAdLandingType.EAD_LANDING_TYPE_VXAPPLETS)
                            {
                                WxAdAppHandle(imp.id, advUuid, ad);
                            }

                            bHasLandingPageKey = true;
                        }
                    }

                    if (ad.extra.ContainsKey(ServerContextStrKey))
                    {
                        string context = ad.extra[ServerContextStrKey];
                        if (!string.IsNullOrWhiteSpace(context))
                        {
                            res.ServerContext = context;

                            // Stored under the uuid so later work for this ad can fetch it with
                            // GetServerContextStr.
                            SaveServerContextStr(advUuid, context);

                            bHasServerContextStrKey = true;
                        }
                    }

                    if (ad.extra.ContainsKey(WeGameLandingJsonKey))
                    {
                        string wegameLandingJson = ad.extra[WeGameLandingJsonKey];
                        // The WeGame JSON is kept only when the landing type parsed above is
                        // WeGame, so an ad that has the JSON but another landing type stores
                        // nothing.
                        if (!string.IsNullOrWhiteSpace(wegameLandingJson) &&
                            res.LandingType == EAdLandingType.EAD_LANDING_TYPE_WEGAME)
                        {
                            AddWeGameLandingJson(advUuid, wegameLandingJson);

                            bHasWeGameLandingJsonKey = true;
                        }
                    }

                    if (ad.extra.ContainsKey("ecpm"))
                    {
                        string ecpm = ad.extra["ecpm"];
                        if (!string.IsNullOrWhiteSpace(ecpm))
                        {
                            // A non-numeric ecpm parses to 0, so for example "12.5" gives AdvEcpm
                            // 0.
                            int.TryParse(ecpm, out int tmpEcpm);
                            res.AdvEcpm = tmpEcpm;
                        }
                    }
                }
                LogUtils.Log("Advertise", $"GetAdvertiseInfo finish, AdvId:{ad.id}, slotCode:{imp.slotCode}, advUuid:{res.AdvUuid}, AdvType:{(EAdvertiseType)imp.id}, bHasLandingPageKey:{bHasLandingPageKey}, bHasServerContextStrKey:{bHasServerContextStrKey}, bHasWeGameLandingJsonKey:{bHasWeGameLandingJsonKey}");
                return res;
            }
            catch (System.Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
            return null;
        }

        /// <summary>
        /// Copies the ad's video fields; a null ad ends in the catch and returns null.
        /// </summary>
        private AdvertiseVideoInfo GetAdvertiseVideoInfo(AdxServer.Ad ad)
        {
            try
            {
                return new AdvertiseVideoInfo()
                {
                    VideoUrl = ad.videoUrl,
                    VideoDuration = ad.videoDuration,
                    TransferVideoUrl = ad.transferVideoUrl,
                    FirstFrameUrl = ad.firstFrameUrl,
                    VideoMaterialShowRatio = ad.videoMaterialShowRatio
                };
            }
            catch (System.Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
            return null;
        }

        /// <summary>
        /// When the debug file exists and names a QRCodeMode, fixed test values are returned and
        /// the ad's extra is ignored. Otherwise the amsQrCodeInfo JSON in extra must hold
        /// qrcodeUrl, qrcodeTips and interactiveModeList; if any of these is missing, the result is
        /// null with no log.
        /// </summary>
        private AdvertiseQrCodeInfo GetAdvertiseQrCodeInfo(int type, Dictionary<string, string> extra)
        {
            try
            {
                if (File.Exists(@"C:\huyatest1111.test"))
                {
                    string mode = GetDebugString("QRCodeMode");
                    if (!string.IsNullOrEmpty(mode))
                    {
                        return new AdvertiseQrCodeInfo()
                        {
                            QrCodeUrl = "baidu.com",
                            QrCodeTips = "测试用的codeTips",
                            QrCodeMode = GetAdvertiseQrCodeType(mode)
                        };
                    }
                }

                if (null == extra || !extra.ContainsKey(AmsQrCodeInfoKey))
                {
                    LogUtils.Error("Advertise", $"AdvType:{(EAdvertiseType)type}, ad.extra is null or extra not has amsQrCodeInfo");
                    return null;
                }

                // System.Text.Json leaves each value as a JsonElement, whose ToString gives a
                // string's text or an array's raw JSON, so an interactiveModeList of [1,7] reaches
                // GetAdvertiseQrCodeType as "[1,7]".
                Dictionary<string, object> amsQrCodeInfo = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, object>>(extra[AmsQrCodeInfoKey]);
                if (amsQrCodeInfo.ContainsKey("qrcodeUrl") && amsQrCodeInfo.ContainsKey("qrcodeTips") && amsQrCodeInfo.ContainsKey("interactiveModeList"))
                {
                    return new AdvertiseQrCodeInfo()
                    {
                        QrCodeUrl = amsQrCodeInfo["qrcodeUrl"].ToString(),
                        QrCodeTips = amsQrCodeInfo["qrcodeTips"].ToString(),
                        QrCodeMode = GetAdvertiseQrCodeType(amsQrCodeInfo["interactiveModeList"].ToString())
                    };
                }
            }
            catch (System.Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
            return null;
        }

        /// <summary>
        /// Decides by substring: "7" without "1" gives QR_Scan, both together give QR_ClickScan,
        /// and anything else gives Normal. Because it searches characters, "[1,7]" gives
        /// QR_ClickScan, and "17" also counts as containing both.
        /// </summary>
        private MediaAdvLocalType GetAdvertiseQrCodeType(string input)
        {
            if (!input.Contains("7") && !input.Contains("1"))
            {
                return MediaAdvLocalType.Normal;
            }
            else if (!input.Contains("7") && input.Contains("1"))
            {
                return MediaAdvLocalType.Normal;
            }
            else if (input.Contains("7") && !input.Contains("1"))
            {
                return MediaAdvLocalType.QR_Scan;
            }
            else if (input.Contains("7") && input.Contains("1"))
            {
                return MediaAdvLocalType.QR_ClickScan;
            }
            return MediaAdvLocalType.Normal;
        }

        /// <summary>
        /// Chooses the platform from a case-sensitive id prefix; for example, "sll-42" gives
        /// SeldaNo, and an id with no known prefix gives -1.
        /// </summary>
        private int GetAdvPlatform(string adId)
        {
            if (adId.StartsWith("ams-"))
            {
                return (int)EAdvPlatform.ZenterixAms;
            }
            else if (adId.StartsWith("sll-"))
            {
                return (int)EAdvPlatform.SeldaNo;
            }
            else if (adId.StartsWith("yyb-"))
            {
                return (int)EAdvPlatform.ZenterixYyb;
            }
            return -1;
        }

        /// <summary>
        /// Stores the SDK config before checking for the mini-program JSON, so an ad without that
        /// key still gets its config saved. The only shown caller has already confirmed that
        /// ad.extra is not null.
        /// </summary>
        private void WxAdAppHandle(int type, string key, AdxServer.Ad ad)
        {
            try
            {
                //保存sdk配置
                AddAdSdkConfig(key, ad.sdkConf);

                if (!ad.extra.ContainsKey(WxAdAppJsonKey))
                {
                    LogUtils.Error("Advertise", $"AdvType:{(EAdvertiseType)type}, ad.extra not contain key[wxAdAppJson]");
                    return;
                }

                string wxAppJson = ad.extra[WxAdAppJsonKey];
                AddWxAdExtra(key, wxAppJson);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
        }

        /// <summary>
        /// Copies a non-empty adenv_req_uniq_id from the ad's extra into the tracking context as
        /// adenvReqUniqId, replacing any earlier value. An absent or empty id leaves the context as
        /// it was, and a null extra ends in the catch.
        /// </summary>
        private void AdEnvReqUniqIdHandle(Dictionary<string, string> extra, Dictionary<string, object> context)
        {
            try
            {
                if (extra.ContainsKey("adenv_req_uniq_id") && !string.IsNullOrEmpty(extra["adenv_req_uniq_id"]))
                {
                    context["adenvReqUniqId"] = extra["adenv_req_uniq_id"];
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
        }

        /// <summary>
        /// Registers tracking data for an ad from its SDK config JSON. The JSON's uuid becomes the
        /// key, its e value is saved for GetAdSe, and the server context and extra are filed under
        /// the same key. Third-party report URLs are resolved only when ThirdUrlState is set.
        /// </summary>
        private void AddSdkConfig(SetTrackSdkConfig rsp)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(rsp.SdkConf))
                {
                    LogUtils.Error("Advertise", $"AddSdkConfig error, sdkConf is null.");
                    return;
                }

                // JSON that is not an object, such as an array, makes this cast throw and ends in
                // the catch.
                JObject js = (JObject)JsonConvert.DeserializeObject(rsp.SdkConf);
                if (null == js)
                {
                    LogUtils.Error("Advertise", $"AddSdkConfig error, jsObj is null, adId:{rsp.Id}");
                    return;
                }

                string slotCode = GetSlotCode(rsp.Extra);
                // Missing fields give null through the ?. operators, and a null se is then dropped
                // by SaveAdSe.
                string se = js.GetValue("e")?.ToString();
                string key = js.GetValue("uuid")?.ToString();
                if (string.IsNullOrWhiteSpace(key))
                {
                    // Without a uuid a fresh HyAdv_ key is made, so the entries below are still
                    // stored, but under a newly generated key.
                    key = GetAdvUuid();
                    LogUtils.Error("Advertise", $"AddSdkConfig error!!! key is null. ad id:{rsp.Id}, slotCode:{slotCode}, advUuid:{key}");
                }

                // Each saver checks only its own value, so a blank context or a null extra is
                // skipped while the other values are still stored.
                SaveAdSe(key, se);
                SaveServerContextStr(key, rsp.ServerContextStr);
                AddAdExtra(key, rsp.Extra);


                if (rsp.ThirdUrlState)
                {
                    ResolveThirdReportUrl(js, key);
                    ResolveThirdVideoReportUrl(js, key);
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", $"{ex.Message}");
            }
        }

    }
}
