/*
 * Turns advertising payloads into per-ad state and landing actions for the view model.
 * AdSdkConfigHandle parses an SDK config JSON, picks the ad's key, and fills the shared
 * _mapThirdUri and _mapThirdPlayUri dictionaries, both keyed by that key and written under lock.
 * GetAdvertiseCardMsg decodes a slot response into a card message and writes flags into the
 * caller's context. Mini program and H5 openings end in HandleAdvertiseLandingMsg. Ads go straight
 * through GetAdvertiseByJson. Other mini programs first make an acquireMiniProgram request, and
 * its callback falls back to GetAdvertiseByJson with the stored JSON when the reply can't be used.
 */
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelvaTra.Log;
using BelvaTra.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Wup;
using System.Web;
using AD;
using BelvaTra;
using BelvaTra.Management;
using PriviZa;
using PriviZa.Landing;
using PriviZa.Report;
using PriviZa.Req;
using PriviZa.Rsp;
using PriviZa.WXGame;
using AdxServer;
using Zenterix.Advertise.Model;
using Zenterix.GameServerProxy;
using QRCoder;
using DrawingColor = System.Drawing.Color;
using Encoding = System.Text.Encoding;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Security.Cryptography;
using System.Windows;
using System.Buffers.Text;
using System.Drawing;
using System.Drawing.Imaging;

namespace Zenterix.Advertise.ViewModel
{
    public partial class AdvertiseVM : ViewModelBase
    {
        /// <summary>
        /// 处理AdSdkConfig
        /// </summary>
        /// <param name="sdkConf"></param>
        /// <param name="adInfo"></param>
        private void AdSdkConfigHandle(string sdkConf, AdvertiseInfo adInfo)
        {
            // Every failure below ends in the catch, which only logs. This includes a parse error
            // or a top-level JSON array that makes the JObject cast throw. adInfo may then be
            // partly filled, for example with LandingUrl set but AdvUuid not.
            try
            {
                if (string.IsNullOrWhiteSpace(sdkConf))
                {
                    LogUtils.Error("Advertise", "AdSdkConfigHandle error, sdkConf is null.");
                    return;
                }

                JObject jsObj = (JObject)JsonConvert.DeserializeObject(sdkConf);
                // DeserializeObject returns null for the literal text null, which is the case this
                // guard catches; blank input was already rejected above.
                if (jsObj == null)
                {
                    LogUtils.Error("Advertise", "AdSdkConfigHandle error, jsObj is null, adId:" + adInfo.Id);
                    return;
                }

                // A missing landingUrl key sets LandingUrl to null, overwriting any value adInfo
                // already had.
                adInfo.LandingUrl = jsObj.GetValue("landingUrl")?.ToString();
                string key = jsObj.GetValue("uuid")?.ToString();
                // The uuid becomes the key for the saved "e" value and for both URL maps, so a
                // missing one is replaced by GetAdvUuid instead of aborting. The log records the
                // substitute key.
                if (string.IsNullOrWhiteSpace(key))
                {
                    key = GetAdvUuid();
                    LogUtils.Error("Advertise", "AdSdkConfigHandle error!!! key is null. ad id:" + adInfo.Id + ", slotCode:" + adInfo.SlotCode + ", advUuid:" + key);
                }
                adInfo.AdvUuid = key;

                string s = jsObj.GetValue("e")?.ToString();
                // Called even when the config has no "e" key, in which case s is null.
                SaveAdSe(key, s);

                // Both resolvers receive the same key, so an ad's general and video URL lists sit
                // under the same entry name in the two dictionaries.
                ResolveThirdReportUrl(jsObj, key);
                ResolveThirdVideoReportUrl(jsObj, key);
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }

        /// <summary>
        /// 处理第三方链接
        /// </summary>
        /// <param name="jsObj"></param>
        /// <param name="id"></param>
        private void ResolveThirdReportUrl(JObject jsObj, string id)
        {
            // Keys here are ETrackType values, and each holds the URL list for that track
            // type.
            Dictionary<int, List<string>> mapThirdUrl = new Dictionary<int, List<string>>();

            #region 兼容旧版本

            // The legacy fields are read first because ThirdSdkArraysHandle replaces an existing
            // list for the same track type, so impressionUrl and destUrls win over impressionUri
            // and clickUri. For example, impressionUri yielding [a] and impressionUrl yielding [b]
            // leaves [b] under Impression. If impressionUrl is absent or yields no URL, [a] stays.
            JToken jkImpressionUri = jsObj.GetValue("impressionUri");
            bool bImpressionUri = ThirdSdkJsonHandle((int)ETrackType.Impression, jkImpressionUri, ref mapThirdUrl);
            JToken jkClickUri = jsObj.GetValue("clickUri");
            bool bClickUri = ThirdSdkJsonHandle((int)ETrackType.Click, jkClickUri, ref mapThirdUrl);

            #endregion

            //视频贴片第三方链接
            JToken jkPlayUrl = jsObj.GetValue("playUrl");
            // Play has no legacy counterpart, so its list comes only from playUrl.
            bool bPlayUri = ThirdSdkArraysHandle((int)ETrackType.Play, jkPlayUrl, ref mapThirdUrl);

            JToken jkImpressionUrl = jsObj.GetValue("impressionUrl");
            bool bImpressionUrl = ThirdSdkArraysHandle((int)ETrackType.Impression, jkImpressionUrl, ref mapThirdUrl);

            JToken jkDestUrls = jsObj.GetValue("destUrls");
            bool bDestUrls = ThirdSdkArraysHandle((int)ETrackType.Click, jkDestUrls, ref mapThirdUrl);

            JToken jkCloseUrls = jsObj.GetValue("closeUrls");
            bool bCloseUrls = ThirdSdkArraysHandle((int)ETrackType.Close, jkCloseUrls, ref mapThirdUrl);

            JToken jkPersonRecommendUrls = jsObj.GetValue("personRecommendUrls");
            bool bPersonRecommendUrls = ThirdSdkArraysHandle((int)ETrackType.Personalization, jkPersonRecommendUrls, ref mapThirdUrl);

            JToken jkNegativeFeedbackUrls = jsObj.GetValue("negativeFeedbackUrls");
            bool bNegativeFeedbackUrls = ThirdSdkArraysHandle((int)ETrackType.NegativeFeedBack, jkNegativeFeedbackUrls, ref mapThirdUrl);

            // A config that yields no URL at all leaves any earlier entry for this id untouched.
            // Otherwise the whole per-type map for the id is replaced, not merged, so track types
            // missing from the new config disappear.
            if (mapThirdUrl is { Count: > 0 })
            {
                // Writes lock the dictionary itself, so a reader locking the same object sees
                // either the old or the new map for the id.
                lock (_mapThirdUri)
                {
                    if (_mapThirdUri.ContainsKey(id))
                        _mapThirdUri[id] = mapThirdUrl;
                    else
                        _mapThirdUri.Add(id, mapThirdUrl);
                }
            }

            // Each flag is true when its key was present and read without error, even if it gave
            // no URL, and false when the key was missing or parsing threw.
            LogUtils.Log("Advertise",
                $"ResolveThirdReportUrl finish, advUuid:{id}, impressionUri:{bImpressionUri}, clickUri:{bClickUri}, playUrl:{bPlayUri}, impressionUrl:{bImpressionUrl}, destUrls:{bDestUrls}, closeUrls:{bCloseUrls}, personRecommendUrls:{bPersonRecommendUrls}, negativeFeedbackUrls:{bNegativeFeedbackUrls}");
        }

        /// <summary>
        /// 处理视频第三方链接
        /// </summary>
        /// <param name="jsObj">sdkConfig</param>
        /// <param name="id">广告id</param>
        private void ResolveThirdVideoReportUrl(JObject jsObj, string id)
        {
            // Unlike ResolveThirdReportUrl, the keys here are the plain numbers 1 to 7 in the
            // order the play events are read, not ETrackType values, and the result goes to
            // _mapThirdPlayUri.
            Dictionary<int, List<string>> mapThirdUrl = new Dictionary<int, List<string>>();

            //视频贴片第三方链接
            JToken jkPlayStartUrls = jsObj.GetValue("playStartUrls");
            // Key 1 holds playStartUrls; the calls below use 2 through 7 in the same order as
            // their JSON names.
            bool bPlayStartUrls = ThirdSdkArraysHandle(1, jkPlayStartUrls, ref mapThirdUrl);

            JToken jkPlayPauseUrls = jsObj.GetValue("playPauseUrls");
            bool bPlayPauseUrls = ThirdSdkArraysHandle(2, jkPlayPauseUrls, ref mapThirdUrl);

            JToken jkPlayContinueUrls = jsObj.GetValue("playContinueUrls");
            bool bPlayContinueUrls = ThirdSdkArraysHandle(3, jkPlayContinueUrls, ref mapThirdUrl);

            JToken jkPlayExitUrls = jsObj.GetValue("playExitUrls");
            bool bPlayExitUrls = ThirdSdkArraysHandle(4, jkPlayExitUrls, ref mapThirdUrl);

            JToken jkPlayCompleteUrls = jsObj.GetValue("playCompleteUrls");
            bool bPlayCompleteUrls = ThirdSdkArraysHandle(5, jkPlayCompleteUrls, ref mapThirdUrl);

            JToken jkPlayOptionUrls = jsObj.GetValue("playOptionUrls");
            bool bPlayOptionUrls = ThirdSdkArraysHandle(6, jkPlayOptionUrls, ref mapThirdUrl);

            JToken jkPlayHoverUrls = jsObj.GetValue("playHoverUrls");
            bool bPlayHoverUrls = ThirdSdkArraysHandle(7, jkPlayHoverUrls, ref mapThirdUrl);

            // Same replace-or-keep rule as the general map: only a config with at least one play
            // list replaces the id's entry.
            if (mapThirdUrl is { Count: > 0 })
            {
                lock (_mapThirdPlayUri)
                {
                    if (_mapThirdPlayUri.ContainsKey(id))
                        _mapThirdPlayUri[id] = mapThirdUrl;
                    else
                        _mapThirdPlayUri.Add(id, mapThirdUrl);
                }
            }

            LogUtils.Log("Advertise", $"ResolveThirdVideoReportUrl finish, advUuid:{id}, playStartUrls:{bPlayStartUrls}, playPauseUrls:{bPlayPauseUrls}, playContinueUrls:{bPlayContinueUrls}, playExitUrls:{bPlayExitUrls}, playCompleteUrls:{bPlayCompleteUrls}, playOptionUrls:{bPlayOptionUrls}, playHoverUrls:{bPlayHoverUrls}");
        }

        /// <summary>
        /// 解析第三方上报网址
        /// </summary>
        /// <param name="iTrackType"></param>
        /// <param name="jsToken"></param>
        /// <param name="mapThirdUrl"></param>
        /// <returns></returns>
        private bool ThirdSdkJsonHandle(int iTrackType, JToken jsToken, ref Dictionary<int, List<string>> mapThirdUrl)
        {
            // Any exception discards the URLs gathered so far in this call and returns false, and
            // the map keeps whatever it held for iTrackType. An item that isn't a JSON object is
            // one such case.
            try
            {
                // Only an absent key reaches this check, since GetValue returns null just for a
                // missing property.
                if (jsToken == null)
                {
                    return false;
                }

                List<string> mon = null;
                // Each array item is turned back into JSON text and parsed again as an object
                // carrying type and url.
                foreach (var item in jsToken)
                {
                    JObject item2 = (JObject)JsonConvert.DeserializeObject(item.ToString());
                    if (item2 == null)
                    {
                        continue;
                    }

                    // A missing or non-numeric type parses to 0, so such items are treated like
                    // type 0.
                    int.TryParse(item2.GetValue("type")?.ToString(), out var type);
                    //0：曝光 1：点击
                    if (type == 0 || (type == 1 && iTrackType == (int)ETrackType.Click))
                    {
                        // Type 0 items are kept for every track type and type 1 items only for the
                        // Click list; other types are never kept. For example,
                        // [{type:0,url:x},{type:1,url:y}] gives [x] when read from impressionUri
                        // but [x, y] from clickUri.
                        string url = item2.GetValue("url")?.ToString();
                        // Empty urls are skipped, so an array whose items all lack a url leaves
                        // mon null and adds nothing.
                        if (!string.IsNullOrEmpty(url))
                        {
                            mon ??= new List<string>();
                            mon.Add(url);
                        }
                    }
                }

                // mon is created lazily, so a list reaches the map only with at least one URL, and
                // it replaces rather than extends an existing list for the type.
                if (mon != null)
                {
                    if (mapThirdUrl.ContainsKey(iTrackType))
                        mapThirdUrl[iTrackType] = mon;
                    else
                        mapThirdUrl.Add(iTrackType, mon);
                }

                // True means the token was read without error, not that any URL was found.
                return true;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "ThirdSdkCheckConfigHandle Exception: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// 第三方链接处理
        /// </summary>
        /// <param name="iTrackType"></param>
        /// <param name="jsToken"></param>
        /// <param name="mapThirdUrl"></param>
        /// <returns></returns>
        private bool ThirdSdkArraysHandle(int iTrackType, JToken jsToken, ref Dictionary<int, List<string>> mapThirdUrl)
        {
            try
            {
                // As in ThirdSdkJsonHandle, only a missing key counts as null and returns false.
                if (jsToken == null)
                {
                    return false;
                }
                
                List<string> mon = null;
                // Each item's text is used as the URL. A JSON string item gives its bare value
                // without quotes, and any other item gives its JSON text, such as "5" for a
                // number.
                foreach (var item in jsToken)
                {
                    string url = item.ToString();
                    if (!string.IsNullOrEmpty(url))
                    {
                        mon ??= new List<string>();
                        mon.Add(url);
                    }
                }

                // Only a non-empty list is stored, and it replaces any list already under
                // iTrackType.
                if (mon != null)
                {
                    if (mapThirdUrl.ContainsKey(iTrackType))
                        mapThirdUrl[iTrackType] = mon;
                    else
                        mapThirdUrl.Add(iTrackType, mon);
                }

                return true;
            }
            catch (Exception ex)
            {
                // An exception here leaves the map unchanged for this track type and returns
                // false.
                LogUtils.Error("Advertise", "ThirdSdkCheckConfigHandle Exception: " + ex.Message);
            }

            return false;
        }
        

        /// <summary>
        /// Decodes the slot's raw bytes into a SlotAd, checks that it answers the requested ad
        /// type, builds the card from one Ad and records flags in context. Every failure logs and
        /// returns null.
        /// </summary>
        private AdvertiseCardMsg GetAdvertiseCardMsg(AdvGetBySlotAd adv, Dictionary<string, object> context)
        {
            try
            {
                if (adv == null)
                {
                    LogUtils.Error("Advertise", "GetAdvertiseCardMsg error, rsp is null.");
                    return null;
                }

                // A null vData makes ToArray throw, which ends in the catch and a null result.
                SlotAd slotAd = WupHelper.ByteToResp<SlotAd>(adv.vData.ToArray());
                if (slotAd == null)
                {
                    LogUtils.Error("Advertise", "GetAdvertiseCardMsg error, slotAd is null.");
                    return null;
                }

                // The decoded id must equal ReqAdvType; a reply for another ad type is dropped.
                if (slotAd.id != adv.ReqAdvType)
                {
                    LogUtils.Error("Advertise", $"GetAdvertiseCardMsg error, type not match, slotAd.id:{slotAd.id}, adv.ReqAdvType:{adv.ReqAdvType}");
                    return null;
                }

                // GetAd receives context before SetContextCfg writes the new flags, so it sees
                // whatever the context held beforehand.
                Ad ad = GetAd(adv.ReqAdvType, context, slotAd);
                Imp imp = new Imp()
                {
                    id = slotAd.id,
                    slotCnt = adv.SlotCnt,
                    slotCode = adv.SlotCode 
                };

                AdvertiseCardMsg msg = new AdvertiseCardMsg
                {
                    AdvInfo = GetAdvertiseInfo(imp, ad, adv.AdEnvReqUniqId),
                    AdvVideoInfo = GetAdvertiseVideoInfo(ad),
                    QrCodeInfo = GetAdvertiseQrCodeInfo(slotAd.id, ad.extra)
                };
                
                // Runs only after the message is fully built, so a failure while building leaves
                // context unchanged by this method.
                SetContextCfg(context, ad, slotAd.id);

                return msg;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Writes into the caller-owned context only for slot ids 8 and 9; any other id returns
        /// without changing it.
        /// </summary>
        private void SetContextCfg(Dictionary<string, object> context, Ad ad, int id)
        {
            try
            {
                // 在Ad 8、9中，有Ideaid和unitId
                if (id is 8 or 9)
                {
                    context["Ideaid"] = ad.ideaId; // 每个创意（可以理解为每一个广告单元）有一个ideaId，Ideaid=0表示无创意，因此认为无可用广告
                    context["Unitid"] = ad.unitId;
        
                    // 是否ams广告       
                    if (ad.id.ToLower().Contains("ams")) 
                    {
                        // The check ignores case: an id such as "AMS_12" or "x_ams" gives bAms 1.
                        // A null ad.id throws above, and the catch leaves Ideaid and Unitid
                        // written but no bAms or bBidding.
                        context["bAms"] = 1;
                    }
                    else
                    {
                        context["bAms"] = 0;
                    }

                    // 是否ams广告且参与竞价
                    if (ad.extra != null && ad.extra.ContainsKey("amsBidding") && ad.extra.ContainsKey("amsBiddingGears") &&
                        ad.extra["amsBidding"] == "1" && ad.extra["amsBiddingGears"].ToString().Length > 2)
                    {
                        // amsBidding must be exactly "1" and amsBiddingGears longer than two
                        // characters. For example, "[]" has length 2 and gives bBidding 0, while
                        // "[1]" has length 3 and gives 1.
                        context["bBidding"] = 1;
                    }
                    else
                    {
                        context["bBidding"] = 0;
                    }
                
                    // 此次广告带回的实验命中内/外屏实验（仅对Ams流量广告才带回）
                    if (ad.extra != null && ad.extra.ContainsKey("innerSlotid"))
                    {
                        // When innerSlotid is absent the key isn't removed, so any value already
                        // in context under it stays.
                        context["innerSlotid"] = ad.extra["innerSlotid"];
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }

        /// <summary>
        /// Prefers adUuid from extra. A null extra, a missing key or a blank value all fall back to
        /// GetAdvUuid, and that case is logged as an error.
        /// </summary>
        private string GetMiniGameAdvUuid(Dictionary<string, string> extra)
        {
            string advUuid = GetAdUuid(extra);
            if (string.IsNullOrWhiteSpace(advUuid))
            {
                advUuid = GetAdvUuid();
                LogUtils.Error("Advertise", "key is null. advUuid:" + advUuid);
            }

            return advUuid;
        }

        /// <summary>
        /// Returns 0 for a null extra, a missing key or a non-integer value: "2" gives 2, and "abc"
        /// gives 0 because TryParse leaves landingType at 0 on failure.
        /// </summary>
        private int GetAdLandingType(Dictionary<string, string> extra)
        {
            if (extra == null)
            {
                return 0;
            }

            if (extra.ContainsKey(LandingPageKey))
            {
                int.TryParse(extra[LandingPageKey], out int landingType);
                return landingType;
            }

            return 0;
        }

        /// <summary>
        /// Returns an empty string, not null, when extra is null or lacks the key; a key stored
        /// with a null value still returns null.
        /// </summary>
        private string GetReqUniqueId(Dictionary<string, string> extra)
        {
            if (extra == null)
            {
                return "";
            }

            if (extra.ContainsKey("adenv_req_uniq_id"))
            {
                return extra["adenv_req_uniq_id"];
            }

            return "";
        }

        /// <summary>
        /// Same empty-string rule as GetReqUniqueId, for the key in WxAdAppJsonKey.
        /// </summary>
        private string GetWxAdAppJson(Dictionary<string, string> extra)
        {
            if (extra == null)
            {
                return "";
            }

            if (extra.ContainsKey(WxAdAppJsonKey))
            {
                return extra[WxAdAppJsonKey];
            }

            return "";
        }

        /// <summary>
        /// Same empty-string rule, for the key in ServerContextStrKey.
        /// </summary>
        private string GetServerContextStrByExtra(Dictionary<string, string> extra)
        {
            if (extra == null)
            {
                return "";
            }

            if (extra.ContainsKey(ServerContextStrKey))
            {
                return extra[ServerContextStrKey];
            }

            return "";
        }

        /// <summary>
        /// Same empty-string rule, for "slotCode".
        /// </summary>
        private string GetSlotCode(Dictionary<string, string> extra)
        {
            if (extra == null)
            {
                return "";
            }

            if (extra.ContainsKey("slotCode"))
            {
                return extra["slotCode"];
            }

            return "";
        }

        /// <summary>
        /// Same empty-string rule, for "adUuid"; GetMiniGameAdvUuid turns the empty result into a
        /// generated key.
        /// </summary>
        private string GetAdUuid(Dictionary<string, string> extra)
        {
            if (extra == null)
            {
                return "";
            }

            if (extra.ContainsKey("adUuid"))
            {
                return extra["adUuid"];
            }

            return "";
        }

        /// <summary>
        /// Builds one landing JSON for both paths, then either handles the mini program as an ad at
        /// once or asks the server for it first, keeping the JSON as the fallback.
        /// </summary>
        private void OpenMiniPrograms(OpenMiniPrograms pInfo)
        {
            try
            {
                if (pInfo == null || pInfo.MiniProgramInfo == null)
                {
                    LogUtils.Error("Advertise", "OpenMiniPrograms error, pInfo or MiniProgramInfo is null.");
                    return;
                }

                MiniPrograms mini = pInfo.MiniProgramInfo;
                // All four values come from mini.Extra through the getters above, so a null Extra
                // yields landing type 0 and empty strings rather than an error.
                var landingType = GetAdLandingType(mini.Extra);
                var reqUniqueId = GetReqUniqueId(mini.Extra);
                var wxAdAppJson = GetWxAdAppJson(mini.Extra);
                var slotCode = GetSlotCode(mini.Extra);

                // gameInfo and advJson are serialized with System.Text.Json, the same library
                // GetAdvertiseByJson uses to read AdvJson back.
                var gameInfo = new WxGameAdvJson()
                {
                    id = mini.Id,
                    slotCode = slotCode,
                    landingType = landingType,
                    landingUrl = mini.LandingUrl,
                    sdkConf = mini.SdkConf,
                    wxAdAppJson = wxAdAppJson,
                    extra = System.Text.Json.JsonSerializer.Serialize(mini.Extra),
                };

                // businessExtra decodes each byte array as UTF-8, and a null array becomes an
                // empty string; a null pInfo.Extra leaves businessExtra null.
                var advJson = new AdvertiseLandingJson()
                {
                    ReqAdvType = pInfo.AdvSpaceType,
                    AdvJson = System.Text.Json.JsonSerializer.Serialize(gameInfo),
                    sReqUniqId = reqUniqueId,
                    businessExtra = pInfo.Extra?.ToDictionary(kv => kv.Key, kv => System.Text.Encoding.UTF8.GetString(kv.Value ?? System.Array.Empty<byte>())),
                };

                // Ads are landed straight from the local JSON without a server round trip.
                if (mini.IsAd)
                {
                    GetAdvertiseByJson(advJson);
                    // The exposure track is sent only after the landing was handled. Its landing
                    // type, request id and slot code are read from mini.Extra again, so they match
                    // the values used above.
                    if (mini.NeedAdReport)
                    {
                        var track = new AdvertiseTrackNotice()
                        {
                            TrackType = 2, // SHOW_EXPOSURE --展现
                            ShowType = 16, // INTERACTIVE_SLOT
                            Id = mini.Id,
                            LandingUrl = mini.LandingUrl,
                            LandingType = (EAdLandingType)GetAdLandingType(mini.Extra),
                            adenvReqUniqId = GetReqUniqueId(mini.Extra),
                            TraceId = mini.TraceId,
                            TemplateId = mini.TemplateId,
                            ElementId = mini.ElementId,
                            slotCode = GetSlotCode(mini.Extra),
                            NewAdHsReportInfo = mini.HsReportInfo
                        };
                        HandleAdvertiseTrackMsg(track);
                    }
                }
                else
                {
                    // Non-ad mini programs are fetched from the server first; advJson travels with
                    // the request so OnAcquireMiniProgram can fall back to it.
                    AcquireMiniGame game = new AcquireMiniGame();
                    game.SlotCode = slotCode;
                    game.AdJson = advJson;
                    game.MpContext = mini.MpContext;
                    game.MiniGameIdList = new List<string>() { mini.MiniGameId };
                    AcquireMiniProgram(game);
                }

                LogUtils.Log("Advertise", $"OpenMiniPrograms finish, isAd:{mini.IsAd}, miniGameId:{mini.MiniGameId}, slotCode:{slotCode}, source:{pInfo.Source}, NeedAdReport:{mini.NeedAdReport}");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }

        //获取一起玩小程序
        private void AcquireMiniProgram(AcquireMiniGame game)
        {
            try
            {
                if (game == null)
                {
                    LogUtils.Error("Advertise", "AcquireMiniProgram error, game is null.");
                    return;
                }

                AcquireMiniProgramReq req = new AcquireMiniProgramReq();
                req.userId = FXService.Instance.UserId(true);
                // The ext map sends the device id, the value from GetAdEnvReqUniqId and the
                // QIMEI32 value along with the request.
                Dictionary<string, string> extra = new Dictionary<string, string>() 
                {
                    {"AmsPcUa", Utils.GetDeviceID()},
                    {"adenv_req_uniq_id", GetAdEnvReqUniqId()},
                    {"adenv_sQIMEI32",  QiMei.GetQiMei32()}, 
                };
                req.ext = extra;

                BaseSlotInfo baseInfo = new BaseSlotInfo();
                baseInfo.slotCode = game.SlotCode;
                baseInfo.miniGameIds = game.MiniGameIdList;
                // Only one slot is requested, which matches OnAcquireMiniProgram reading just the
                // first slot and game of the reply.
                req.slotInfos = new List<BaseSlotInfo>() { baseInfo };
                if (game.MpContext != null)
                    req.mpContext = game.MpContext;

                // OnCallRsp routes the reply to OnAcquireMiniProgram. reqContext hands this same
                // game object back with it, which is how the fallback JSON survives the round
                // trip.
                TafReq taf = new TafReq()
                {
                    reqPack = WupHelper.MakeupPacket(req, "adui", "acquireMiniProgram"),
                    OnCallRsp = OnAcquireMiniProgram,
                    reqContext = game
                };
                NetService.Instance.Req(taf);

                // Logged after the request is handed to NetService, so this line appears even when
                // the reply later fails.
                string miniGameIdJson = Newtonsoft.Json.JsonConvert.SerializeObject(game.MiniGameIdList);
                LogUtils.Log("Advertise", $"acquireMiniProgram start, game.SlotCode:{game.SlotCode}, miniGameIdJson:{miniGameIdJson}");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }

        private void OnAcquireMiniProgram(TafRsp obj)
        {
            // isRspOk turns true only after both the landing and the report have run. Every early
            // return or exception before that leaves it false and triggers the fallback in
            // finally.
            bool isRspOk = false;
            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogUtils.Error("Advertise", $"acquireMiniProgram fail, obj.iSuccess:{obj.iSuccess}, obj.rspPack is null");
                    return;
                }

                AcquireMiniProgramRsp rsp = WupHelper.PacketToResp<AcquireMiniProgramRsp>(obj.rspPack);
                if (rsp == null)
                {
                    LogUtils.Error("Advertise", "acquireMiniProgram fail, rsp is null");
                    return;
                }

                if (rsp.retData == null || !rsp.retData.Any())
                {
                    LogUtils.Error("Advertise", "acquireMiniProgram fail, rsp.retData is null, msg:" + rsp.msg + ", rid:" + rsp.rid);
                    return;
                }

                // Only the first slot and its first mini game are used; further entries in the
                // reply are ignored.
                SlotMiniProgramList slotAd = rsp.retData.FirstOrDefault();
                if (slotAd == null)
                {
                    LogUtils.Error("Advertise", "acquireMiniProgram fail, slotAd is null, msg:" + rsp.msg + ", rid:" + rsp.rid);
                    return;
                }

                if (slotAd.miniGames == null)
                {
                    LogUtils.Error("Advertise", "acquireMiniProgram fail, slotAd.miniGames is null, msg:" + rsp.msg + ", rid:" + rsp.rid + ", slotCode:" + slotAd.slotCode);
                    return;
                }

                RetMiniProgram miniData = slotAd.miniGames.FirstOrDefault();
                if (miniData == null)
                {
                    LogUtils.Error("Advertise", "acquireMiniProgram fail, miniData is null, msg:" + rsp.msg + ", rid:" + rsp.rid + ", slotCode:" + slotAd.slotCode);
                    return;
                }

                // Both are required because they become AdvertiseId and LandingUrl of the landing
                // message.
                if (string.IsNullOrEmpty(miniData.id) || string.IsNullOrEmpty(miniData.landingUrl))
                {
                    LogUtils.Error("Advertise", "acquireMiniProgram fail, id or landingUrl is null.");
                    return;
                }

                var miniExtra = miniData.extra;
                // A null extra is logged but not fatal: the getters below return 0 or empty
                // strings, and GetMiniGameAdvUuid falls back to GetAdvUuid.
                if (miniExtra == null)
                {
                    LogUtils.Error("Advertise", "miniData.extra is null.");
                }

                var landingType = GetAdLandingType(miniExtra);
                var reqUniqueId = GetReqUniqueId(miniExtra);
                var wxAdAppJson = GetWxAdAppJson(miniExtra);
                var slotCode = GetSlotCode(miniExtra);
                var serverContextStr = GetServerContextStrByExtra(miniExtra);

                // The SDK config is registered through AddSdkConfig for every usable reply,
                // whatever the landing type.
                SetTrackSdkConfig report = new SetTrackSdkConfig();
                report.Id = miniData.id;
                report.SdkConf = miniData.sdkConf;
                report.ServerContextStr = serverContextStr;
                report.Extra = miniData.extra;
                AddSdkConfig(report);

                var advUuid = GetMiniGameAdvUuid(miniExtra);

                AdvertiseLandingMsg landin = new AdvertiseLandingMsg();
                landin.ShowType = 16; //InteractiveSlot
                landin.adenvReqUniqId = reqUniqueId;
                landin.AdvertiseId = miniData.id;
                landin.SlotCode = slotCode;
                landin.LandingType = (EAdLandingType)landingType;
                landin.LandingUrl = miniData.landingUrl;
                landin.AdvUuid = advUuid;

                // Only landing type 2 stores the SDK config, extra and wxAdAppJson under advUuid.
                // This happens before the landing message carrying the same AdvUuid is dispatched.
                if (landingType == 2) //EAD_LANDING_TYPE_VXAPPLETS
                {
                    AddAdSdkConfig(advUuid, miniData.sdkConf);
                    AddAdExtra(advUuid, miniData.extra);
                    AddWxAdExtra(advUuid, wxAdAppJson);
                    LogUtils.Log("Advertise", "EAD_LANDING_TYPE_VXAPPLETS ==> key:" + advUuid + ", wxAdAppJson:" + wxAdAppJson);
                }

                HandleAdvertiseLandingMsg(landin);
                // The report gets the values derived from miniExtra, so it matches the landing
                // message just sent.
                AcquireMiniProgramReport(miniData, reqUniqueId, landingType, slotCode);
                isRspOk = true;
                LogUtils.Log("Advertise", $"acquireMiniProgram finish, id:{miniData.id}, adenvReqUniqId:{reqUniqueId}, serverContextStr:{serverContextStr}, landingType:{(EAdLandingType)landingType}, slotCode:{slotCode}");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
            finally
            {
                // The fallback passes the original advJson to GetAdvertiseByJson. A missing or
                // differently typed reqContext gives null, which GetAdvertiseByJson logs and
                // ignores.
                if (!isRspOk)
                {
                    //请求出错时，尝试原样处理
                    AcquireMiniGame game = obj.reqContext as AcquireMiniGame;
                    GetAdvertiseByJson(game?.AdJson);
                }
            }
        }

        //打开H5广告
        private void OpenH5Adv(OpenH5Adv msg)
        {
            try
            {
                if (msg == null || string.IsNullOrEmpty(msg.sAdvInfo))
                {
                    LogUtils.Error("Advertise", "OpenH5Adv fail, param is null.");
                    return;
                }

                // Values arrive as JsonElement. ToString gives the bare text for a JSON string and
                // the raw JSON for an object, so id, sdkConf and extra each work whether sent as a
                // string or as nested JSON.
                Dictionary<string, object> jsDic =
                    System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, object>>(msg.sAdvInfo);

                //资源Id
                string resourceId = "";
                if (jsDic.TryGetValue("id", out object value))
                {
                    if (value != null)
                    {
                        resourceId = value.ToString();
                    }
                }
                // Both id and sdkConf are required; either missing stops the open before anything
                // is stored.
                if (string.IsNullOrEmpty(resourceId))
                {
                    LogUtils.Error("Advertise", "OpenH5Adv fail, advId is null.");
                    return;
                }

                //SDK配置
                string advSdkConfig = "";
                if (jsDic.TryGetValue("sdkConf", out value))
                {
                    if (value != null)
                    {
                        advSdkConfig = value.ToString();
                    }
                }
                if (string.IsNullOrEmpty(advSdkConfig))
                {
                    LogUtils.Error("Advertise", "OpenH5Adv fail, advSdkConfig is null.");
                    return;
                }

                AdvertiseLandingMsg entity = new AdvertiseLandingMsg();
                entity.ShowType = msg.iAdvType;
                entity.AdvertiseId = resourceId;


                //EAD_LANDING_TYPE_VXAPPLETS
                Dictionary<string, string> advExtra = null;
                int landingType = 0;
                string wxAdAppJson = "";
                string slotCode = "";

                //BusinessExtra
                if (jsDic.TryGetValue("extra", out value))
                {
                    if (value != null)
                    {
                        string extraJson = value.ToString();
                        if (!string.IsNullOrEmpty(extraJson))
                        {
                            // Every value in extra must be a JSON string, since System.Text.Json
                            // doesn't read a number into a string by default; otherwise this
                            // throws and the catch ends the open.
                            advExtra = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(extraJson);
                        }
                    }
                }
                // Unlike OnAcquireMiniProgram, an H5 ad without extra is rejected, because the ad
                // key, request id, slot code and landing type all come from it.
                if (advExtra == null)
                {
                    LogUtils.Error("Advertise", "OpenH5Adv fail, advExtra is null.");
                    return;
                }
                //广告键值
                var advUuid = GetMiniGameAdvUuid(advExtra);
                entity.AdvUuid = advUuid;
                entity.adenvReqUniqId = GetReqUniqueId(advExtra);
                wxAdAppJson = GetWxAdAppJson(advExtra);
                slotCode = GetSlotCode(advExtra);
                landingType = GetAdLandingType(advExtra);
                // As in the other entry points, only landing type 2 stores the config, extra and
                // wxAdAppJson under advUuid, before the landing URL is checked.
                if (landingType == 2) //EAD_LANDING_TYPE_VXAPPLETS
                {
                    AddAdSdkConfig(advUuid, advSdkConfig);
                    AddAdExtra(advUuid, advExtra);
                    AddWxAdExtra(advUuid, wxAdAppJson);
                    LogUtils.Log("Advertise", "EAD_LANDING_TYPE_VXAPPLETS, key:" + advUuid + ", wxAdAppJson:" + wxAdAppJson); 
                }
                entity.SlotCode = slotCode;

                entity.LandingType = (EAdLandingType)landingType;

                //发送landingUrl
                string landingUrl = "";
                // The landing URL is read from inside the sdkConf JSON, not from the top-level
                // message, and is copied to the entity only when non-empty.
                if (!string.IsNullOrEmpty(advSdkConfig))
                {
                    Dictionary<string, object> sdkJson = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, object>>(advSdkConfig);
                    if (sdkJson.TryGetValue("landingUrl", out value))
                    {
                        if (value != null)
                        {
                            landingUrl = value.ToString();
                        }
                    }
                }
                if(!string.IsNullOrEmpty(landingUrl))
                    entity.LandingUrl = landingUrl;
                // Without a landing URL nothing is dispatched, although for landing type 2 the
                // entries stored above under advUuid remain.
                if (string.IsNullOrEmpty(entity.LandingUrl))
                {
                    LogUtils.Error("Advertise", "OpenH5Adv fail, LandingUrl is null.");
                    return;
                }


                HandleAdvertiseLandingMsg(entity);
                LogUtils.Log("Advertise", $"recv open h5 adv msg, id:{resourceId}, key:{advUuid}, type:{msg.iAdvType}, landingType:{landingType}， landing:{entity.LandingUrl}, UniqId:{entity.adenvReqUniqId}");
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", ex.Message);
            }
        }

        //通过AdvertiseJson字符串解析
        private void GetAdvertiseByJson(AdvertiseLandingJson msg)
        {
            try
            {
                if (msg == null || string.IsNullOrEmpty(msg.AdvJson))
                {
                    LogUtils.Log("Advertise", "GetAdvertiseByJson error, msg or json is null.");
                    return;
                }

                // AdvJson holds the JSON built by OpenMiniPrograms or passed back as the fallback;
                // any deserialization error ends in the catch.
                Model.AdvertiseJson myAdv = System.Text.Json.JsonSerializer.Deserialize<Model.AdvertiseJson>(msg.AdvJson);
              
                //处理额外字段
                Dictionary<string, string> extra = null;
                string advUuid = "";
                // extra is optional. Without it advUuid stays empty and no key is generated,
                // unlike the other paths that always go through GetMiniGameAdvUuid.
                if (!string.IsNullOrEmpty(myAdv.Extra))
                {
                    extra = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(myAdv.Extra);
                    advUuid = GetMiniGameAdvUuid(extra);
                }
                
                // ShowType, request id and business extra come from the wrapper msg, while the
                // landing data comes from the inner JSON.
                AdvertiseLandingMsg entity = new AdvertiseLandingMsg
                {
                    LandingType = (EAdLandingType)myAdv.LandingType,
                    LandingUrl = myAdv.LandingUrl,
                    AdvertiseId = myAdv.AdvertiseId,
                    ShowType = msg.ReqAdvType,
                    adenvReqUniqId = msg.sReqUniqId,
                    extra = msg.businessExtra,
                    SlotCode = myAdv.SlotCode,
                    AdvUuid = advUuid
                };
                // Landing type 2 stores the same three pieces under advUuid as the other entry
                // points do, before the landing message is handled.
                if (entity.LandingType == EAdLandingType.EAD_LANDING_TYPE_VXAPPLETS)
                {
                    AddAdSdkConfig(advUuid, myAdv.SdkConfig);
                    AddAdExtra(advUuid, extra);
                    AddWxAdExtra(advUuid, myAdv.WxAdAppJson);
                }

                HandleAdvertiseLandingMsg(entity);
            }
            catch (Exception ex)
            {
                LogUtils.Log("Advertise", ex.Message);
            }
        }
    }
}
