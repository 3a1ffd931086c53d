/*
 * Singleton that fetches, records and acts on face ads. A FaceAdvertiseReqInfo received from
 * outside triggers a getPatFaceInfo request. The response is turned into a PatFaceInfo, filtered
 * by the local show rules, and copied into the per-scene instance kept in _patFaceInfoMap. The
 * show rules live in _localFaceAdvConfig, a map from face id to expiry, last-fetch date and open
 * flag. It is loaded from a Base64 Jce file at construction and written back when the app exits.
 * Clicks and closes from the view come back here for navigation and for event reports built from
 * the same PatFaceInfo fields.
 */
using System;
using System.IO;
using System.Linq;
using Wup;
using Wup.Jce;
using BelvaTra;
using System.Text.Json;
using PriviZa;
using PriviZa.Face;
using System.Threading.Tasks.Sources;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Zenterix.Advertise.Helper;
using Zenterix.Advertise.PatFace.Model;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;

namespace Zenterix.Advertise.PatFace.ViewModel
{
    /// <summary>
    /// 拍脸图广告配置
    /// </summary>
    public class PatFaceVm : ViewModelBase
    {
        /// <summary>
        /// Instance always returns the one object Lazy creates on first access, so the
        /// constructor's config read happens on first use.
        /// </summary>
        private static readonly Lazy<PatFaceVm> Lazy = new Lazy<PatFaceVm>(() => new PatFaceVm());

        public static PatFaceVm Instance => Lazy.Value;

        /// <summary>
        /// Maps face id to show state. It stays null if no config file existed; in that case it is
        /// created on the first successful response.
        /// </summary>
        private FaceAdvConfig _localFaceAdvConfig;

        /// <summary>
        /// This is the non-dev path; read and save replace it with the dev file name when bDevEnv
        /// is set.
        /// </summary>
        private string _faceAdvConfigPath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\FaceAdvConfig.config");

        public PatFaceVm()
        {
            ReadFaceAdvConfig();
            // The map is persisted only from this exit handler; nothing else in this class writes
            // the file.
            FXService.Instance.ActAppExit += ActAppExit;
        }

        private void ActAppExit()
        {
            SaveFaceAdvConfig();
        }

        #region 本地拍脸图展示配置

        /// <summary>
        /// 读取本地拍脸图配置，并移除已过期的项
        /// </summary>
        private void ReadFaceAdvConfig()
        {
            try
            {
                if (FXService.Instance.bDevEnv)
                {
                    _faceAdvConfigPath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\FaceAdvConfigDev.config");
                }

                // With no file, _localFaceAdvConfig is left null instead of empty; later writes
                // create it on demand.
                if (!File.Exists(_faceAdvConfigPath))
                {
                    return;
                }

                FaceAdvConfig config = new FaceAdvConfig();
                using (StreamReader reader = File.OpenText(_faceAdvConfigPath))
                {
                    string content = reader.ReadToEnd();
                    if (!string.IsNullOrEmpty(content))
                    {
                        // The file holds Base64 text of a Jce-encoded FaceAdvConfig; an empty file
                        // leaves config in its freshly constructed state.
                        JceInputStream stream = new JceInputStream(Convert.FromBase64String(content));
                        config.ReadFrom(stream);
                    }

                    Dictionary<int, FaceAdvItem> showConfig = config.FaceAdvShowConfig;
                    if (showConfig != null && showConfig.Count > 0)
                    {
                        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                        // Keys are copied first because removing from a Dictionary while
                        // enumerating its Keys would throw.
                        List<int> keys = showConfig.Keys.ToList();
                        for (int i = 0; i < keys.Count; i++)
                        {
                            int faceId = keys[i];
                            FaceAdvItem item = showConfig[faceId];
                            // Both values are UTC Unix seconds. An entry whose expiry is earlier
                            // than now is dropped: ExpireTime 1000 is removed at now 1001 but kept
                            // at now 1000.
                            if (now > item.ExpireTime)
                            {
                                showConfig.Remove(faceId);
                            }
                        }
                    }

                    if (_localFaceAdvConfig == null)
                    {
                        _localFaceAdvConfig = new FaceAdvConfig();
                    }

                    // Only the pruned show map is kept; any other fields read into config are not
                    // carried over.
                    _localFaceAdvConfig.FaceAdvShowConfig = showConfig;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", "ReadFaceAdvConfig Exception: " + e.Message, 2);
            }
        }

        /// <summary>
        /// 保存本地拍脸图配置
        /// </summary>
        private void SaveFaceAdvConfig()
        {
            try
            {
                if (_localFaceAdvConfig == null)
                {
                    return;
                }

                // The directory is created before writing because File.CreateText does not create
                // missing folders.
                string dir = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\");
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                if (FXService.Instance.bDevEnv)
                {
                    _faceAdvConfigPath = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\FaceAdvConfigDev.config");
                }

                FaceAdvConfig config = _localFaceAdvConfig;
                JceOutputStream stream = new JceOutputStream();
                config.WriteTo(stream);
                string content = Convert.ToBase64String(stream.toByteArray());
                // CreateText overwrites the previous file with the whole current map.
                using (StreamWriter writer = File.CreateText(_faceAdvConfigPath))
                {
                    writer.Write(content);
                    writer.Flush();
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", "SaveFaceAdvConfig Exception: " + e.Message, 2);
            }
        }

        /// <summary>
        /// 按服务端时间换算本地过期时间
        /// </summary>
        private long GetLocalEndTime(long iCurrentTime, long lEndTime)
        {
            // Shifts the server end time onto the local clock while keeping the remaining
            // duration. For example, server now 1000, end 4600 and local now 1010 give 1010 + 4600
            // - 1000 = 4610, so a skewed local clock still sees 3600 seconds left.
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds() + lEndTime - iCurrentTime;
        }

        /// <summary>
        /// Called for every successfully parsed response, whether or not the ad is shown, so the
        /// entry's date stamp records the latest fetch.
        /// </summary>
        private void ChangeLocalFaceAdvConfig(long iCurrentTime, long lEndTime, int faceId)
        {
            try
            {
                long expireTime = GetLocalEndTime(iCurrentTime, lEndTime);
                // This is the same date format GetFaceSwitch compares against, so the two must
                // stay identical.
                string curDate = DateTime.Now.ToString("yyyy年MM月dd日");
                if (_localFaceAdvConfig == null)
                {
                    _localFaceAdvConfig = new FaceAdvConfig();
                }

                Dictionary<int, FaceAdvItem> showConfig = _localFaceAdvConfig.FaceAdvShowConfig;
                // An existing entry keeps its IsOpen value; only a new entry starts open.
                if (showConfig.ContainsKey(faceId))
                {
                    FaceAdvItem item = showConfig[faceId];
                    item.ExpireTime = expireTime;
                    item.CurDate = curDate;
                }
                else
                {
                    FaceAdvItem item = new FaceAdvItem
                    {
                        IsOpen = true,
                        ExpireTime = expireTime,
                        CurDate = curDate
                    };
                    showConfig.Add(faceId, item);
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", "ChangeLocalFaceAdvConfig Exception: " + e.Message, 2);
            }
        }

        /// <summary>
        /// Called when the center animation starts; closing the entry is what makes show type 0 ads
        /// appear once. An unknown id throws into the local catch, so the call just logs.
        /// </summary>
        public void ChangeLocalFaceAdvConfig_Switch(int faceId)
        {
            try
            {
                if (_localFaceAdvConfig == null)
                {
                    LogUtils.Error("PatFace", "_localAdvertiseConfig is null.", 2);
                    return;
                }

                Dictionary<int, FaceAdvItem> showConfig = _localFaceAdvConfig.FaceAdvShowConfig;
                if (!showConfig.ContainsKey(faceId))
                {
                    throw new Exception($"_faceAdvId:{faceId} is not exist");
                }

                showConfig[faceId].IsOpen = false;
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", "ChangeLocalFaceAdvConfig_Switch Exception: " + e.Message, 2);
            }
        }

        /// <summary>
        /// The default answer is to show: a missing config, an unknown id, a show type other than 0
        /// or 1, or an exception all return true.
        /// </summary>
        private bool GetFaceSwitch(int iFaceId, int iShowType)
        {
            try
            {
                if (_localFaceAdvConfig != null)
                {
                    Dictionary<int, FaceAdvItem> showConfig = _localFaceAdvConfig.FaceAdvShowConfig;
                    if (showConfig.ContainsKey(iFaceId))
                    {
                        //每天展示一次
                        if (iShowType == 1)
                        {
                            FaceAdvItem item = showConfig[iFaceId];
                            // The caller stamps today's date right after this check, so type 1
                            // shows on the first response of a day and is refused for later
                            // responses that day. For example, a first fetch today finds no entry
                            // and shows; a second finds CurDate equal to today and does not.
                            if (DateTime.Now.ToString("yyyy年MM月dd日") == item.CurDate)
                            {
                                return false;
                            }
                        }
                        //只展示一次
                        else if (iShowType == 0)
                        {
                            // Type 0 follows the open flag, which ChangeLocalFaceAdvConfig_Switch
                            // clears once the center animation has started.
                            return showConfig[iFaceId].IsOpen;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", "GetFaceSwitch Exception: " + e.Message, 2);
            }

            return true;
        }

        #endregion

        #region 记录拍脸图(只记录切游戏品类拉取的，每个场景一个)

        /// <summary>
        /// Holds one PatFaceInfo per scene bucket from GetKey; instances are created by
        /// InsertPatFaceInfo and then updated in place.
        /// </summary>
        private readonly ConcurrentDictionary<int, PatFaceInfo> _patFaceInfoMap = new ConcurrentDictionary<int, PatFaceInfo>();

        /// <see cref="EFaceAdSceneType"/>
        private int GetKey(EFaceAdSceneType sceneType)
        {
            //大厅顶部下拉刷新场景 = 类目页场景
            //离开游戏品类回到直播大厅(切后台&滑动浏览) = 类目场景
            //游戏详情页-精彩 = 类目场景
            int key = 0;
            // These three scenes share bucket 1, so a response for any of them overwrites the same
            // instance. Event uses 2, and every other scene, including None, falls to 0.
            if (sceneType == EFaceAdSceneType.EFace_Ad_Scene_AllLive || sceneType == EFaceAdSceneType.EFace_Ad_Scene_GamePage || sceneType == EFaceAdSceneType.EFace_Ad_Scene_HomePage)
            {
                key = 1;
            }
            //赛事场景
            else if (sceneType == EFaceAdSceneType.EFace_Ad_Scene_Event)
            {
                key = 2;
            }

            return key;
        }

        internal PatFaceInfo InsertPatFaceInfo(EFaceAdSceneType sceneType)
        {
            int key = GetKey(sceneType);
            // Returns the existing instance for the bucket, so every caller for scenes in that
            // bucket gets the same object.
            if (_patFaceInfoMap.ContainsKey(key))
            {
                return _patFaceInfoMap[key];
            }

            PatFaceInfo ret = new PatFaceInfo();
            _patFaceInfoMap[key] = ret;
            return ret;
        }

        /// <see cref="EFaceAdSceneType"/>
        private PatFaceInfo GetPatFaceInfo(EFaceAdSceneType sceneType)
        {
            int key = GetKey(sceneType);
            // Returns null when no instance was inserted for the bucket, which makes
            // SetPatFaceInfo drop the response.
            if (_patFaceInfoMap.TryGetValue(key, out PatFaceInfo value))
            {
                return value;
            }

            return null;
        }

        #endregion

        #region 拍脸图广告机制

        /// <summary>
        /// 1.拍脸图: 请求接口，获取拍脸图广告的信息（通过场景类型和游戏品类id）
        /// </summary>
        /// <param name="jce"></param>
        public void RecvFaceAdvertiseReqInfo(JceStruct jce)
        {
            try
            {
                //1.获取拍脸图广告信息
                FaceAdvertiseReqInfo rsp = WupHelper.JceToResp<FaceAdvertiseReqInfo>(jce);
                // A None scene is rejected here because the response handler would discard it
                // anyway.
                if (rsp == null || rsp.SceneType == EFaceAdSceneType.EFace_Ad_Scene_None)
                {
                    LogUtils.Log("PatFace", "拍脸图广告: receive face advertise req info fail, rsp is null.", 2);
                    return;
                }

                // This overload takes the request info and sends the network request; the scene
                // overload above only looks up the map.
                GetPatFaceInfo(rsp);

                LogUtils.Log("PatFace", $"拍脸图广告: 游戏品类Id:{rsp.GameId}, 游戏品类名:{rsp.GameName}, 拍脸图场景:{rsp.SceneType}", 2);
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", "RecvFaceAdvertiseReqInfo Exception: " + e.Message, 2);
            }
        }

        /// <summary>
        /// 2.拍脸图: 发送请求拍脸图广告
        /// </summary>
        private void GetPatFaceInfo(FaceAdvertiseReqInfo it)
        {
            try
            {
                // The request info rides along as reqContext so the response handler can recover
                // the game id, name, scene and IsNeedShowFace.
                LiveConfig.GetPatFaceInfoReq req = new LiveConfig.GetPatFaceInfoReq
                {
                    tId = FXService.Instance.UserId(true),
                    iSceneType = (int)it.SceneType,
                    iGid = it.GameId
                };

                TafReq tafReq = new TafReq
                {
                    reqPack = WupHelper.MakeupPacket(req, "webLiveUI", "getPatFaceInfo"),
                    OnCallRsp = OnGetPatFaceInfoRsp,
                    reqContext = it
                };

                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", "GetPatFaceInfo Exception: " + e.Message, 2);
            }
        }

        /// <summary>
        /// 3.拍脸图: 请求拍脸图广告回包
        /// </summary>
        /// <param name="obj"></param>
        private void OnGetPatFaceInfoRsp(TafRsp obj)
        {
            // Created before the try so the finally block can always hand it to SetPatFaceInfo. On
            // any early return or exception, the bucket for faceType (0 when no scene was
            // recovered) is overwritten with this still-default PatFaceInfo, which replaces the
            // previous ad's values.
            PatFaceInfo fAdv = new PatFaceInfo();
            EFaceAdSceneType faceType = EFaceAdSceneType.EFace_Ad_Scene_None;
            try
            {
                int gameId = 0;
                string gameName = "";
                bool isNeedShowFace = true;

                // Without a FaceAdvertiseReqInfo context, the scene stays None and the response is
                // discarded below.
                if (obj.reqContext is FaceAdvertiseReqInfo it)
                {
                    gameId = it.GameId;
                    gameName = it.GameName;
                    faceType = it.SceneType;
                    isNeedShowFace = it.IsNeedShowFace;
                }

                if (faceType == EFaceAdSceneType.EFace_Ad_Scene_None)
                {
                    LogUtils.Error("PatFace", "OnGetPatFaceInfoRsp fail, faceType is EFace_Ad_Scene_None.", 2);
                    return;
                }

                // A network failure, a missing packet or a non-zero return code each end the
                // handling here.
                if (obj.iSuccess != 0 || obj.rspPack == null || obj.retCode != 0)
                {
                    LogUtils.Error("PatFace", $"obj.iSuccess:{obj.iSuccess}, obj.retCode:{obj.retCode}, obj.rspPack is null.", 2);
                    return;
                }

                LiveConfig.GetPatFaceInfoResp rsp = WupHelper.PacketToResp<LiveConfig.GetPatFaceInfoResp>(obj.rspPack);
                if (rsp == null)
                {
                    LogUtils.Error("PatFace", "OnGetPatFaceInfoRsp fail: rsp is null.", 2);
                    return;
                }

                LiveConfig.PatFaceInfo faceAdvInfo = rsp.tPatFaceInfo;
                if (faceAdvInfo == null)
                {
                    LogUtils.Error("PatFace", "OnGetPatFaceInfoRsp fail, rsp.tPatFaceInfo is null.", 2);
                    return;
                }

                fAdv.GameId = gameId;
                fAdv.GameName = gameName;
                fAdv.FaceSceneType = faceType;
                fAdv.FaceId = faceAdvInfo.iId;
                fAdv.FaceName = faceAdvInfo.sName;
                fAdv.FaceJumpType = faceAdvInfo.iJumpType;
                fAdv.FaceJumpUrl = faceAdvInfo.sJumpUrl;
                fAdv.FaceJumpRoomId = faceAdvInfo.lJumpUid;
                // The float ball exists only when the server sends iIsFloatBall equal to 1.
                fAdv.IsExistRightBottomFaceAdv = faceAdvInfo.iIsFloatBall == 1;

                string logMsg = $"gameId:{gameId}, gameName:{gameName}, faceType:{faceType}, iId:{faceAdvInfo.iId}, iJumpType:{faceAdvInfo.iJumpType}, sJumpUrl:{faceAdvInfo.sJumpUrl}, " +
                                $"lJumpUid:{faceAdvInfo.lJumpUid}, IsExistRightBottomFaceAdv:{faceAdvInfo.iIsFloatBall}, iShowType:{faceAdvInfo.iShowType}";
                // Checked before ChangeLocalFaceAdvConfig below updates this face id's entry, so
                // it sees the state left by earlier responses.
                bool show = GetFaceSwitch(faceAdvInfo.iId, faceAdvInfo.iShowType);

                //图片URL均为空 或 isNeedShowFace = false 都不展示拍脸图
                if (string.IsNullOrWhiteSpace(faceAdvInfo.sFaceImg) && string.IsNullOrWhiteSpace(faceAdvInfo.sFaceStaticImg))
                {
                    show = false;
                    LogUtils.Log("PatFace", "face date[sFaceImg & sFaceStaticImg] is empty.", 2);
                }

                if (!isNeedShowFace)
                {
                    show = false;
                }

                //1.图片转换-中心区域
                if (show)
                {
                    // The center ad is described as JSON for the view side, and its animation does
                    // not loop. IsShowCenterFaceAdv is not set here; it becomes true when the view
                    // reports that the center animation started.
                    FaceAdvertiseInfo faceAdvertiseInfo = new FaceAdvertiseInfo
                    {
                        FaceAdvUrl = faceAdvInfo.sFaceImg,
                        FaceAdvDefaultImgUrl = faceAdvInfo.sFaceStaticImg,
                        FaceAdType = EFaceAdType.EFace_Ad_Type_Face,
                        IsLoop = false,
                        GameId = gameId
                    };

                    fAdv.CenterFaceAdvInfo = JsonSerializer.Serialize(faceAdvertiseInfo);
                    logMsg += ", sFaceImg:" + faceAdvInfo.sFaceImg + ", sFaceStaticImg:" + faceAdvInfo.sFaceStaticImg;
                }

                //图片URL均为空 不展示右下角拍脸图
                if (string.IsNullOrWhiteSpace(faceAdvInfo.sFaceImg) && string.IsNullOrWhiteSpace(faceAdvInfo.sFaceStaticImg))
                {
                    // The float ball is dropped when both center images are blank, even though it
                    // has its own float-ball images.
                    fAdv.IsExistRightBottomFaceAdv = false;
                    LogUtils.Log("PatFace", "face float ball date[sFaceImg & sFaceStaticImg] is empty.", 2);
                }

                //2.图片转换-右下区域
                if (fAdv.IsExistRightBottomFaceAdv)
                {
                    // The float ball animation loops, unlike the center one.
                    FaceAdvertiseInfo faceAdvertiseInfo = new FaceAdvertiseInfo
                    {
                        FaceAdvUrl = faceAdvInfo.sFloatBallImg,
                        FaceAdvDefaultImgUrl = faceAdvInfo.sFloatBallStaticImg,
                        FaceAdType = EFaceAdType.EFace_Ad_Type_FloatBall,
                        IsLoop = true,
                        GameId = gameId
                    };
                    fAdv.RightBottomFaceAdvInfo = JsonSerializer.Serialize(faceAdvertiseInfo);
                    // When the center ad is shown, the float ball flag is left unchanged here;
                    // when it is not shown, the float ball is shown on its own straight away.
                    if (!show)
                    {
                        //仅创建右下动图
                        fAdv.IsShowRightBottomFaceAdv = true;
                    }

                    logMsg += ", sFloatBallImg:" + faceAdvInfo.sFloatBallImg + ", sFloatBallStaticImg:" + faceAdvInfo.sFloatBallStaticImg;
                }

                //3.广告设置
                long iCurrentTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                // Server time from the cache info, when present, is the reference for
                // GetLocalEndTime. Otherwise local now is used, and the expiry comes out at
                // roughly lEndTime.
                if (rsp.tCacheInfo != null)
                {
                    iCurrentTime = rsp.tCacheInfo.iCurrentTime;
                }

                ChangeLocalFaceAdvConfig(iCurrentTime, faceAdvInfo.lEndTime, fAdv.FaceId);

                LogUtils.Log("PatFace", $"getPatFaceInfo finish, {logMsg}, lEndTime:{faceAdvInfo.lEndTime}", 2);
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", "OnGetPatFaceInfoRsp Exception: " + e.Message, 2);
            }
            finally
            {
                if (fAdv != null)
                {
                    SetPatFaceInfo(faceType, fAdv);
                }
            }
        }

        /// <summary>
        /// 4.拍脸图: 更新当前使用中的拍脸图的信息
        /// </summary>
        /// <param name="faceType"></param>
        /// <param name="fAdv"></param>
        private void SetPatFaceInfo(EFaceAdSceneType faceType, PatFaceInfo fAdv)
        {
            try
            {
                // Copies field by field into the stored instance instead of replacing it, so
                // whoever holds that instance sees the new values. IsShowFaceAdvCloseBtn is not
                // copied.
                PatFaceInfo patFaceInfo = GetPatFaceInfo(faceType);
                if (patFaceInfo != null)
                {
                    patFaceInfo.GameId = fAdv.GameId;
                    patFaceInfo.GameName = fAdv.GameName;
                    patFaceInfo.FaceSceneType = fAdv.FaceSceneType;

                    patFaceInfo.FaceId = fAdv.FaceId;
                    patFaceInfo.FaceName = fAdv.FaceName;
                    patFaceInfo.FaceJumpType = fAdv.FaceJumpType;
                    patFaceInfo.FaceJumpUrl = fAdv.FaceJumpUrl;
                    patFaceInfo.FaceJumpRoomId = fAdv.FaceJumpRoomId;

                    patFaceInfo.IsExistRightBottomFaceAdv = fAdv.IsExistRightBottomFaceAdv;
                    patFaceInfo.CenterFaceAdvInfo = fAdv.CenterFaceAdvInfo;
                    patFaceInfo.RightBottomFaceAdvInfo = fAdv.RightBottomFaceAdvInfo;

                    patFaceInfo.IsShowCenterFaceAdv = fAdv.IsShowCenterFaceAdv;
                    patFaceInfo.IsShowRightBottomFaceAdv = fAdv.IsShowRightBottomFaceAdv;
                }
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", e.Message, 2);
            }
        }

        /// <summary>
        /// 拍脸图点击命令
        /// <see cref="FaceJumpType"/>
        /// </summary>
        internal void FaceAdvClickCmd(EFaceAdType eType, PatFaceInfo p)
        {
            try
            {
                // Jump types other than DirectUrl and RoomID navigate nowhere, but the click is
                // still handled and reported.
                int faceJumpType = p.FaceJumpType;
                if (faceJumpType == (int)FaceJumpType.EFace_Jump_Type_DirectUrl)
                {
                    string url = p.FaceJumpUrl;
                    AdvertiseHelper.PostZalneLin(url);
                    LogUtils.Log("PatFace", "post telmeto msg, sUrl:" + url, 2);
                }
                else if (faceJumpType == (int)FaceJumpType.EFace_Jump_Type_RoomID)
                {
                    AdvertiseHelper.EnterWatchRoom(p.FaceJumpRoomId, "拍脸图广告");
                    LogUtils.Log("PatFace", $"enter room by face, RoomId:{p.FaceJumpRoomId}", 2);
                }

                // Only the center ad closes on click; the float ball stays.
                if (eType == EFaceAdType.EFace_Ad_Type_Face)
                {
                    //点击关闭
                    p.CloseFaceAdv();
                }

                //点击打点上报
                ClickReportEventWithPropParam(eType, p);

                LogUtils.Log("PatFace", $"FaceAdvClickCmd finish, jumpType: {faceJumpType}, faceType:{eType}", 2);
            }
            catch (Exception e)
            {
                LogUtils.Error("Advertise", "[FaceAdvertise]CloseFaceAdv Exception: " + e.Message, 2);
            }
        }

        #endregion

        #region 服务端拍脸图打点上报

        /// <summary>
        /// Built fresh for each report from the current PatFaceInfo fields. On an exception, such
        /// as a null p, it logs and returns null.
        /// </summary>
        private List<Tuple<string, string>> GetEventParams(EFaceAdType eType, PatFaceInfo p)
        {
            try
            {
                var list = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("activity_name", p.FaceName), //活动名称
                    new Tuple<string, string>("material_id", p.FaceId.ToString()), //素材id
                    new Tuple<string, string>("style", ((int)eType).ToString()), //类型:0为拍脸图,1为悬浮窗
                    new Tuple<string, string>("scene", ((int)p.FaceSceneType).ToString()), //场景:0未知,1大厅刷新,2切后台曝光,3精彩,4赛事
                    new Tuple<string, string>("url", p.FaceJumpUrl) //URL:
                };
                // game_id is sent only for positive ids, so a missing or unset game id is left
                // out.
                if (p.GameId > 0)
                {
                    list.Add(new Tuple<string, string>("game_id", p.GameId.ToString()));
                }

                return list;
            }
            catch (Exception e)
            {
                LogUtils.Error("PatFace", e.Message, 2);
            }

            return null;
        }

        /// <summary>
        /// 曝光打点上报 welrito show/activity_layer
        /// </summary>
        /// <param name="p"></param>
        internal void ShowReportEventWithPropParam(EFaceAdType eType, PatFaceInfo p)
        {
            // The three report methods share these parameters and differ only in the event name.
            var paramArray = GetEventParams(eType, p);
            WelriTo.ReportEventWithPropParam("show/activity_layer", "", paramArray, p.GameName, "");
        }

        /// <summary>
        /// 点击打点上报 welrito click/activity_layer
        /// </summary>
        /// <param name="p"></param>
        internal void ClickReportEventWithPropParam(EFaceAdType eType, PatFaceInfo p)
        {
            var paramArray = GetEventParams(eType, p);
            WelriTo.ReportEventWithPropParam("click/activity_layer", "", paramArray, p.GameName, "");
        }

        /// <summary>
        /// 关闭打点上报 welrito click/activity_close
        /// </summary>
        /// <param name="p"></param>
        internal void CloseReportEventWithPropParam(EFaceAdType eType, PatFaceInfo p)
        {
            var paramArray = GetEventParams(eType, p);
            WelriTo.ReportEventWithPropParam("click/activity_close", "", paramArray, p.GameName, "");
        }

        #endregion
    }
}
