/*
 * Pre-roll ad model: derives video or image mode, a capped duration and the show ratio from the
 * base info, picks which award group of a batch to show, and builds the award list for display.
 * Two A/B settings drive timing: eTestType sets the buffer time and eTimeTestType the play
 * duration. OnInvokeAdvertiseRewardRecv chooses AwardRsp and eAwardType and then schedules
 * UpdateAward on the UI thread, which accepts only a response whose trace id matches this ad's
 * sTraceId.
 */
using System;
using System.Collections.Generic;
using BelvaTra;
using BelvaTra.Report;
using BelvaTra.UI;
using PriviZa;

namespace DaldeVio.Module.Advertise.Model
{
    public class PreRollAdvInfo : BaseAdvInfo
    {
        /// <summary>
        /// Play duration in milliseconds, 5000 by default; setting eTimeTestType rewrites it.
        /// </summary>
        public ulong lPlayDuration { get; set; } = 5000;
        /// <summary>
        /// Buffer time, 2000 by default; setting eTestType rewrites it.
        /// </summary>
        public ulong lPlayBufferTime { get; set; } = 2000;

        public enum TestType
        {
            ATest = 0, // 对比组 A
            BTest = 1,  // 实验组 B
        };

        public enum TimeTestType
        {
            ATest = 0, // 对比组 A  5s
            BTest = 1,  // 实验组 B  8s
        }

        /// <summary>
        /// The backing fields are public, so writing them directly skips the duration and buffer
        /// updates done in the properties.
        /// </summary>
        public TestType _eTestType;
        public TimeTestType _eTimeTestType;

        public TestType eTestType
        {
            get { return _eTestType; }
            set
            {
                _eTestType = value;
                // BTest gives 1200; ATest or any other value gives 2000.
                lPlayBufferTime = value == TestType.BTest ? (ulong)1200 : 2000;
            }
        }

        public TimeTestType eTimeTestType
        {
            get { return _eTimeTestType; }
            set
            {
                _eTimeTestType = value;
                // BTest gives 8000, that is 8 s; anything else gives 5000, that is 5 s.
                lPlayDuration = value == TimeTestType.BTest ? (ulong)8000 : 5000;
            }
        }

        /// <summary>
        /// This method overrides the base one, so a call through a
        /// BaseAdvInfo reference runs this version.
        /// </summary>
        public override void UpdateAdvInfo()
        {
            try
            {
                base.UpdateAdvInfo();
                // Cap example: ShowSec 15 with a 25 video duration gives iDuration 20, while a 12
                // duration stays 12; with no video the duration is ShowSec + 5. A null
                // advVideoInfo throws here and is logged, leaving bHasVideo and iDuration as they
                // were.
                if (String.IsNullOrEmpty(advVideoInfo.VideoUrl) == false)
                {
                    bHasVideo = true;
                    iDuration = advVideoInfo.VideoDuration;
                    if (iDuration > advInfo.ShowSec + 5)
                        iDuration = advInfo.ShowSec + 5;
                }
                else
                {
                    bHasVideo = false;
                    iDuration = advInfo.ShowSec + 5;
                }

                // The ratio comes from the image material when there is no video and from the
                // video material otherwise; the initial 1 remains only if reading the material
                // ratio throws.
                iShowRatio = 1;
                if (!bHasVideo)
                {
                    iShowRatio = advInfo.ImageMaterialShowRatio;
                }
                else
                {
                    iShowRatio = advVideoInfo.VideoMaterialShowRatio;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString() ?? "");
            }
        }

        public void OnInvokeAdvertiseRewardRecv(PriviZa.Rsp.AdAwardBatchInfo rsp)
        {
            try
            {
                // Only groups 7 and 8 are used; a batch with neither, or with a null or empty map,
                // leaves AwardRsp and eAwardType as they were, and a null rsp throws and is
                // logged.
                if (rsp.AdAwardInfos == null || rsp.AdAwardInfos.Count == 0 || (!rsp.AdAwardInfos.ContainsKey(8) && !rsp.AdAwardInfos.ContainsKey(7)))
                {
                    return;
                }
                
                // 优先展示虎牙币
                // 奖励中正好有一种是虎牙币，并且创意id为2001007,
                // 则优先展示虎牙币,非此情况下则优先展示虎粮
                if (rsp.AdAwardInfos.ContainsKey(7) && IsContainAwardKey(2001007, rsp.AdAwardInfos[7]) && rsp.AdAwardInfos[7].AwardGiftMap.Count > 0)
                {
                    // 虎牙币
                    AwardRsp = rsp.AdAwardInfos[7];
                    eAwardType = PriviZa.WXGame.AwardType.hycoin;
                }
                else if (rsp.AdAwardInfos.ContainsKey(8) && rsp.AdAwardInfos[8].AwardGiftMap.Count > 0)
                {
                    // 虎粮
                    AwardRsp = rsp.AdAwardInfos[8];
                    eAwardType = PriviZa.WXGame.AwardType.huliang;
                }
                else if (rsp.AdAwardInfos.ContainsKey(7) && rsp.AdAwardInfos[7].AwardGiftMap.Count > 0)
                {
                    // 默认
                    AwardRsp = rsp.AdAwardInfos[7];
                    eAwardType = PriviZa.WXGame.AwardType.none;
                }
                else
                {
                    // Reached when the groups present have empty gift maps, for example group 7
                    // with an empty map and no group 8.
                    AwardRsp = null;
                    eAwardType = PriviZa.WXGame.AwardType.none; 
                }

                LogHelper.AdvLogInfo(eAdvShowType , $"OnInvokeAdvertiseRewardRecv eAwardType={eAwardType}");
                // UpdateAward runs later on the UI thread, after the report below is sent, and
                // reads AwardRsp as it stands at that time.
                BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                {
                    // 保证调用线程为UI线程
                    UpdateAward();
                });

                // The exposure report goes out only for the hycoin choice; reward_id is that
                // enum's integer value.
                if (eAwardType == PriviZa.WXGame.AwardType.hycoin)
                {
                    // 虎牙币标签曝光上报
                    var paramList = new List<Tuple<string, string>> {
                        new Tuple<string, string>("adid", sId),
                        new Tuple<string, string>("traceid", sAdvTraceId),
                        new Tuple<string, string>("show_type", ((int)eAdvShowType).ToString()),
                        new Tuple<string, string>("type", ((int)LandingType).ToString()),
                        new Tuple<string, string>("templateid", iTemplateId.ToString()),
                        new Tuple<string, string>("elementid", lElementId.ToString()),
                        new Tuple<string, string>("url", sLandingUrl),
                        new Tuple<string, string>("round", AwardRsp.Round.ToString()),
                        new Tuple<string, string>("adenv_req_uniq_id", sAdenvReqUniqId),
                        new Tuple<string, string>("slotcode", sSlotCode),
                        new Tuple<string, string>("reward_id", ((int)eAwardType).ToString()), //reward_id要求上报：0-none，7-虎牙币，8-虎粮
                    };
                    WelriTo.ReportEventWithPropParam("show/universal_ad_reward", "曝光广告激励标签", paramList, "", "");
                }

            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString() ?? "");
            }
        }

        /// <summary>
        /// 是否存在对应的awardkey
        /// </summary>
        /// <param name="awardKey"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool IsContainAwardKey(int awardKey, PriviZa.Rsp.AdAwardInfo? data)
        {
            // A linear scan of the AwardGiftMap keys; null data gives false, and a null map
            // throws, is logged and also gives false.
            try
            {
                if (data != null)
                {
                    foreach (var info in data.AwardGiftMap)
                    {
                        if (info.Key == awardKey)
                        {
                            return true;
                        }
                    }
                }

            } catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString() ?? "");
            }
            return false;
        }
        public void UpdateAward()
        {
            // A null AwardRsp, or one whose trace id differs from this ad's sTraceId, logs an
            // error and leaves vAward untouched, so a late batch meant for another ad cannot
            // overwrite this list.
            if (AwardRsp == null
                || AwardRsp.sTraceId != sTraceId)
            {
                LogHelper.AdvLogError(eAdvShowType, "AwardRsp为空或者不是同一个traceid");
                return;
            }

            try
            {
                // The same list object is kept and cleared rather than replaced.
                if (vAward == null)
                {
                    vAward = new List<Award>();
                }
                else
                {
                    vAward.Clear();
                }

                foreach (var info in AwardRsp.AwardGiftMap)
                {
                    Award award = new Award();
                    award.num = info.Value.AwardNum;

                    // Key 4 shows image and number; key 2001007 shows name and image but no
                    // number; any other key shows name and number but no image.
                    switch (info.Key)
                    {
                        case 4:
                            award.name = "虎粮";
                            award.bShowName = false;
                            award.bShowImage = true;
                            award.bShowNum = true;
                            break;
                        case 2001007:
                            award.name = "虎牙币";
                            award.bShowName = true; // 对于奖励虎牙币 展示名字虎牙币——整体文案
                            award.bShowImage = true;
                            award.bShowNum = false;
                            break;
                        default:
                            award.name = "奖励";
                            award.bShowName = true;
                            award.bShowImage = false;
                            award.bShowNum = true;
                            break;
                    }

                    vAward.Add(award);
                    LogHelper.AdvLogInfo(eAdvShowType, $"giftInfo.Key={(PriviZa.WXGame.AwardType)info.Key}");

                    // The break ends the loop after the first entry, so vAward holds at most one
                    // award.
                    break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString() ?? "");
            }
        }

        public void AdTaskReqAward(string TraceId)
        {
            try
            {
                if (iLocalType == MediaAdvLocalType.Normal)
                {
                    // 直播广告任务 普通前贴类型
                    int ReqAdvType = 11;//广告类型 任务type
                    var req = new PriviZa.Req.AdTaskBatchReq
                    {
                        adTaskReqs = new List<PriviZa.Req.AdTaskReq>
                        {
                            new PriviZa.Req.AdTaskReq{ReqAdvType = ReqAdvType,iBusiness = 8, sTraceId = sTraceId,SlotCode = sSlotCode,sTaskId = sSlotCode, sAdId = sId},
                            //虎牙币的指令
                            new PriviZa.Req.AdTaskReq{ReqAdvType = ReqAdvType,sTraceId = sTraceId,SlotCode = sSlotCode,sTaskId = "1", iBusiness = 7, sAdId = sId},
                        },
                        TraceId = TraceId,
                    };
                }
            }
            catch (Exception ex)
            {
                LogHelper.AdvLogError(eAdvShowType, ex.ToString() ?? "");
            }
        }

        public override void ClearData(bool bLeavingRoom=false)
        {
            // Base data is cleared first, then the award list; the list object itself is kept.
            base.ClearData(bLeavingRoom);
            ClearAward();
        }

        public void ClearAward()
        {
            vAward?.Clear();
        }

    }
}
