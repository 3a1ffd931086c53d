extern alias homepage2;
using BelvaTra;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Tools;
using PriviZa;
using PriviZa.Report;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using Zenterix.HomePageEx2.Model;
using FaceAdvertiseReqInfo = homepage2::VelreNex.TeldaTix.FaceAdvertiseReqInfo;

namespace Zenterix.HomePageEx2.ViewModel
{
    /// <summary>
    /// The home page's side of the ad cards: builds them from the list's MCard, counts them,
    /// caches their videos and hands tracks, funnel points and face ad requests to the ad
    /// plug-in (Zenterix.Advertise.dll).
    /// </summary>
    public class AdvertiseVM
    {
        private const string ADV_PLUGIN = "Zenterix.Advertise.dll";

        private static readonly Lazy<AdvertiseVM> Lazy = new Lazy<AdvertiseVM>(() => new AdvertiseVM());
        public static AdvertiseVM Instance => Lazy.Value;

        private static readonly HttpClient Http = new HttpClient();

        private readonly ConcurrentDictionary<int, AdvCardModel> _models = new ConcurrentDictionary<int, AdvCardModel>();
        private readonly ConcurrentDictionary<ulong, Action<string>> _downloadCallBacks = new ConcurrentDictionary<ulong, Action<string>>();
        private readonly HashSet<string> _miniGameReported = new HashSet<string>();
        private long _lastTaskId;

        public string sResCacheRootDir { get; set; } = "";
        public string sAdenvReqUniqIdTmp { get; set; } = "";
        public int iAdvCardNum { get; set; }
        public int iAdvVideoCardNum { get; set; }
        public int iEmulatorCardNum { get; set; }
        public bool hasFaceAdvCard { get; private set; }

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public void AddModel(int key, AdvCardModel model) => _models[key] = model;

        public void RemoveModel(int key) => _models.TryRemove(key, out _);

        public CardInfo SetAdvCard(ZENTERIX.MCard mCard, CardInfo card, EAdvertiseType type, int iListRequestId)
        {
            if (mCard?.vAdCard == null || mCard.vAdCard.Count == 0 || card == null)
            {
                LogHelper.AdvLogError(type.ToString(), $"SetAdvCard: no ad in card, req {iListRequestId}");
                return null;
            }
            var ad = mCard.vAdCard[0];
            card.eCardType = CardType.kAdvCard;
            card.tAdvInfo = new AdvCardModel
            {
                advertiseType = type,
                sId = ad.iId.ToString(),
                sTraceId = ad.sTraceId,
                sTitle = ad.sTitle,
                sImageUrl = ad.sImageUrl,
                sLandingUrl = ad.sActionUrl,
                sSlotCode = ad.sSlotCode,
                sAdenvReqUniqId = sAdenvReqUniqIdTmp
            };
            iAdvCardNum++;
            return card;
        }

        public CardInfo SetHomePageEmuator(ZENTERIX.MCard mCard, string sTraceId, CardInfo card)
        {
            if (mCard?.vEmulator == null || mCard.vEmulator.Count == 0 || card == null)
            {
                return null;
            }
            var emu = mCard.vEmulator[0];
            card.eCardType = CardType.kEmulatorCard;
            card.tEmulator = new EmulatorModel
            {
                sTitle = emu.sTitle,
                sDesc = emu.sDesc,
                sCover = emu.sCover,
                sButtonText = emu.tButton?.sText,
                sLandingUrl = emu.sAction,
                lEmulatorGameId = emu.lGameId,
                sTraceId = sTraceId
            };
            iEmulatorCardNum++;
            return card;
        }

        /// <summary>
        /// A closed ad card leaves the lists it is shown in.
        /// </summary>
        public void deleteAdvCard(CardInfo card)
        {
            if (card == null)
            {
                return;
            }
            BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                if (HomePageVM.Instance.vCardList.Remove(card) | HomePageVM.Instance.vLives.Remove(card))
                {
                    iAdvCardNum = Math.Max(0, iAdvCardNum - 1);
                }
            });
        }

        /// <summary>
        /// Reads one option of the local ad debug file; "-9999" when it is not set.
        /// </summary>
        public string GetDebugString(string optionName)
        {
            try
            {
                StringBuilder temp = new StringBuilder(2048);
                GetPrivateProfileString("DebugOption", optionName, "-9999", temp, 2048, @"C:\huyatest1111.test");
                return temp.ToString();
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.ToString());
            }
            return "-9999";
        }

        public string GetResCacheRootDir(string advType)
        {
            string dir = Path.Combine(FXService.Instance.AppDataPath, "AdvCache", advType);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Downloads an ad video to localPath; the callback gets the resource id
        /// "HomePageAdv_" + the URL's MD5 unless it was removed first.
        /// </summary>
        public ulong DownLoadResource(string sUrl, string sLocalPath, string fileType, string advType, Action<string> onFinish)
        {
            ulong taskId = (ulong)Interlocked.Increment(ref _lastTaskId);
            if (onFinish != null)
            {
                _downloadCallBacks[taskId] = onFinish;
            }
            string url = sUrl;
            string resId = "HomePageAdv_" + StringTools.GetStringMD5(ref url);
            Task.Run(async () =>
            {
                try
                {
                    string tmp = sLocalPath + ".tmp";
                    using (var stream = await Http.GetStreamAsync(sUrl))
                    using (var file = File.Create(tmp))
                    {
                        await stream.CopyToAsync(file);
                    }
                    File.Move(tmp, sLocalPath, true);
                    if (_downloadCallBacks.TryRemove(taskId, out var callBack))
                    {
                        callBack(resId);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.AdvLogError(advType, $"download {fileType} failed: {ex.Message}");
                    _downloadCallBacks.TryRemove(taskId, out _);
                }
            });
            return taskId;
        }

        public void RemoveDownloadCallBack(ulong taskId, string advType)
        {
            _downloadCallBacks.TryRemove(taskId, out _);
        }

        public Dictionary<string, string> GetAdvertiseMapExtInfo()
        {
            try
            {
                var data = new Dictionary<string, object> { { "GetAdvertiseMapExtInfo", null } };
                if (PluginService.Instance.GetBusData(ADV_PLUGIN, data) && data.TryGetValue("AdvertiseMapExtInfo", out object info))
                {
                    return info as Dictionary<string, string>;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            return null;
        }

        public void AdvFunnelReqTrack(string sAdenvReqUniqId, EAdvertiseType type)
        {
            SendToAdvertise(new Dictionary<string, object> { { "AdvFunnelReqTrack", sAdenvReqUniqId }, { "ReqAdvType", (int)type } });
        }

        /// <summary>
        /// The list answered without any ad card.
        /// </summary>
        public void AdvEmptyFunnelRspTrack(string sAdenvReqUniqId, EAdvertiseType type)
        {
            SendToAdvertise(new Dictionary<string, object> { { "AdvFunnelRspTrack", sAdenvReqUniqId }, { "ReqAdvType", (int)type }, { "iAdvCardNum", 0 } });
        }

        public void SendReportSdkConfigToAdvertise(string sId, string sSdkConf, Dictionary<string, string> extra)
        {
            var config = new SetTrackSdkConfig { Id = sId, SdkConf = sSdkConf };
            SendToAdvertise(new Dictionary<string, object> { { typeof(SetTrackSdkConfig).ToString(), config } });
        }

        /// <summary>
        /// A mini game ad is reported shown once until the list is cleared.
        /// </summary>
        public void WxMiniGameImpressionTrack(MiniGameInfo info, CardInfo card)
        {
            if (info == null)
            {
                return;
            }
            lock (_miniGameReported)
            {
                if (!_miniGameReported.Add(info.Id + "_" + card?.iIndexPos))
                {
                    return;
                }
            }
            var msg = new AdvertiseTrackNotice { TrackType = (int)ETrackType.Impression, Id = info.Id, LandingUrl = info.LandingUrl, TraceId = info.TraceId };
            SendToAdvertise(new Dictionary<string, object> { { typeof(AdvertiseTrackNotice).ToString(), msg } });
        }

        public void ClearMinGameReportList()
        {
            lock (_miniGameReported)
            {
                _miniGameReported.Clear();
            }
        }

        /// <summary>
        /// The face ad view is the ad plug-in's element for the home page scene.
        /// </summary>
        public async Task LoadFaceAdvCardView(Grid faceEntry)
        {
            await BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
            {
                IModulePlugin plugin = PluginService.Instance.LoadPlugin(ADV_PLUGIN);
                var view = plugin?.CreateElement(null, new Dictionary<string, object> { { "FaceAdvertiseView", (int)EFaceAdSceneType.EFace_Ad_Scene_HomePage } });
                if (view != null)
                {
                    faceEntry.Children.Add(view);
                    hasFaceAdvCard = true;
                }
            });
        }

        public void ReqFaceAdvertiseInfo(int iGameId, string sGameName, EFaceAdSceneType type, bool needShowFace)
        {
            var info = new FaceAdvertiseReqInfo { GameId = iGameId, GameName = sGameName };
            info.SceneType = (homepage2::VelreNex.TeldaTix.EFaceAdSceneType)(int)type;
            SendToAdvertise(new Dictionary<string, object> { { typeof(FaceAdvertiseReqInfo).ToString(), info } });
        }

        private void SendToAdvertise(Dictionary<string, object> data)
        {
            try
            {
                IModulePlugin plugin = PluginService.Instance.LoadPlugin(ADV_PLUGIN);
                if (plugin == null)
                {
                    LogHelper.LogError("Zenterix.Advertise.dll not loaded");
                    return;
                }
                plugin.SetBusData(data);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
