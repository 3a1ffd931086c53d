/*
 * Static handlers that turn decoded host messages into changes on the advertisement view-model
 * singletons. Each handler writes fields or raises callbacks on AdvertiseViewModel,
 * TreasureBoxViewModle, RewardViewModle or SmallWindmillViewModle. Callbacks are invoked with ?.,
 * so an event with no subscribers does nothing. Incoming ad lists also restart the CloseProcess
 * countdown, and CheckFinish is the test that countdown polls to decide whether the process may
 * exit.
 */
using SeldaNo.Advertisement.ViewModel;
using VelreNex.Applet;
using PriviZa.SeldaNo;
using VelreNex.NORRORIA;
using System;
using System.Linq;
using Wup;
using Wup.Jce;
using VelreNex.WelriVo;
using VelreNex.NORRORIA.SecPack;
using PriviZa.Config;
using SharedLiveRoomPopupMsg;

namespace SeldaNo.Model
{
    public class BussinessProxy
    {
        internal static void DoOnRecvOwnerWinRsp(InitializedWindow msg)
        {
            AdvertiseViewModel.Instance.mainWindow = msg.mainWindow;
            AdvertiseViewModel.Instance.topWindow = msg.topWindow;
            // Main and top windows are always overwritten, but tool and video windows only when
            // the value is nonzero, so a message without them keeps the values already stored.
            if ((int)msg.toolWindow != 0)
            {
                AdvertiseViewModel.Instance.toolWindow = msg.toolWindow;
            }
            if ((int)msg.videoWindow != 0)
            {
                AdvertiseViewModel.Instance.videoWindow = msg.videoWindow;
            }
        }

        internal static void DoOnRecvAdvtisementRsp(PrimaryProtocol primary)
        {
            try
            {
                if (AdvertiseViewModel.Instance == null)
                    return;
                if (primary == null)
                    return;
                // Every ad-list message resets the exit countdown's counters and, the first time,
                // starts its timer, which keeps the process alive while new ads arrive.
                CloseProcess.Instance.Close();
                if (primary.sSecPck == typeof(RewardAdvList).ToString())//大转盘
                {
                    RewardAdvList data = WupHelper.ByteToResp<RewardAdvList>(primary.vData.ToArray());
                    AdvertiseViewModel.Instance.ShowRewardWnd(data);
                }
                else if (primary.sSecPck == typeof(SmallWindmillMsg).ToString())//小风车
                {
                    SmallWindmillMsg data = WupHelper.ByteToResp<SmallWindmillMsg>(primary.vData.ToArray());
                    AdvertiseViewModel.Instance.ShowSmallWindmillWnd(data);
                }
                else if (primary.sSecPck == typeof(TreasureBoxAdvMsg).ToString())//宝箱
                {
                    TreasureBoxAdvMsg data = WupHelper.ByteToResp<TreasureBoxAdvMsg>(primary.vData.ToArray());
                    // When there is neither an award nor a video, the pending-request flag is
                    // cleared so another box request can be made, and nothing is shown.
                    if (data.AwardInfo == null && data.VideoInfo == null)
                    {
                        TreasureBoxViewModle.Instance.bRequesting = false;
                        return;
                    }
                    // A missing video, or one with no task id, zero code and zero uid, counts as
                    // no video, so the award is claimed directly. Any other video info opens the
                    // treasure box window.
                    if (data.VideoInfo == null || (string.IsNullOrEmpty(data.VideoInfo.sTaskId) && data.VideoInfo.iCode == 0 && data.VideoInfo.lUid == 0))
                    {
                        AdvertiseViewModel.Instance.GetTresureBoxAward(data);
                    }
                    else
                    {
                        AdvertiseViewModel.Instance.ShowTreasureBoxWnd(data);
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        internal static void DoLoginStateChangeRsp(BelvaTra.Login.LoginStateChangeNotcie msg)
        {
            AdvertiseViewModel.Instance.LoginStateChanged?.Invoke();
        }

        internal static void DoOnAWatchModeRsp(AWatchMode msg)
        {
            // Only mode 2 sets bIsFullWnd, so a maximized window (mode 1) counts as not full. The
            // same pair is copied to all three view models so each ad window sees the same mode.
            TreasureBoxViewModle.Instance.bIsFullWnd = msg.iWndMode == 2;
            TreasureBoxViewModle.Instance.iWndMode = msg.iWndMode;//0正常, 1最大化 2全屏

            RewardViewModle.Instance.bIsFullWnd = msg.iWndMode == 2;
            RewardViewModle.Instance.iWndMode = msg.iWndMode;//0正常, 1最大化 2全屏

            SmallWindmillViewModle.Instance.bIsFullWnd = msg.iWndMode == 2;
            SmallWindmillViewModle.Instance.iWndMode = msg.iWndMode;//0正常, 1最大化 2全屏
        }

        internal static void DoOnLocationChangedVideoPlayerRsp(LocationChangedVideoPlayer msg)
        {
            SmallWindmillViewModle.Instance.LocationChanged?.Invoke(msg);
            RewardViewModle.Instance.LocationChanged?.Invoke(msg);
            TreasureBoxViewModle.Instance.LocationChanged?.Invoke(msg);
        }

        internal static void DoOnBeginLivingRsp(BeginLiving msg)
        {
            AdvertiseViewModel.Instance.BeginLivingChanged?.Invoke(msg);
        }

        internal static void DoLiveVolumeChanged(AdvertiseSoundInfo msg)
        {
            AdvertiseViewModel.Instance.SetTreasureBoxSound(msg.Sound);
        }

        internal static void DoOnRecvAdvtisementRsp(SecDownloadRsp msg)
        {
            // Only the resource id is passed on, and the callback is skipped when nothing is
            // registered.
            AdvertiseViewModel.Instance.downloadCallback?.Invoke(msg.sResId);
        }

        internal static void DoOnHideAdv(PopupHide msg)
        {
            // Popup types other than the bounty ad and the two small windmill types are ignored;
            // this method has no treasure box branch.
            if (msg.eType == PopupType.kBountyAdv)
            {
                AdvertiseViewModel.Instance.HideReward();
            }
            else if (msg.eType == PopupType.kSmallWindmillVideo ||msg.eType == PopupType.kSmallWindmillPic)
            {
                AdvertiseViewModel.Instance.HideSmallWindmill();
            }
        }

        /// <summary>
        /// 检查3个广告是否都播放完毕
        /// </summary>
        /// <returns></returns>
        internal static bool CheckFinish()
        {
            // True only when all three view models report bPlayFinish. For example, reward and
            // windmill finished while the treasure box still plays gives false, which resets the
            // CloseProcess streak.
            bool bReward = RewardViewModle.Instance.bPlayFinish;
            bool bTreasure = TreasureBoxViewModle.Instance.bPlayFinish;
            bool bWindmill = SmallWindmillViewModle.Instance.bPlayFinish;
            return bReward && bTreasure && bWindmill;
        }
    }
}
