/*
 * Routes pushed message-bus packets by URI to the gift banner, horse-race and effect view models,
 * and owns one shared BannerLayout control. GetRegisterList pairs each of ten URIs with
 * OnCallDoPush, so whatever registers that table sends all of them into one dispatcher.
 * OnCallDoPush drops everything while video effects are filtered or the room is frozen, and
 * otherwise picks the handler or handlers for the URI. CreateBannerView places the shared layout
 * into a Grid, and DoStart resets the view models. Every step swallows its own exceptions, so a
 * failure leaves the banner silently unchanged.
 */
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdMsg;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.GiftWorldBanner.Banner;
using Zenterix.WatchFrame.GiftWorldBanner.Banner.Func;
using Zenterix.WatchFrame.GiftWorldBanner.Effect;
using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp;
using Zenterix.WatchFrame.GiftWorldBanner.ViewModel;
using MsgBus;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Wup;
using Wup.Jce;

namespace Zenterix.WatchFrame.GiftWorldBanner
{
    public class GiftWorldBannerImpl
    {
        /// <summary>
        /// Created on first use and shared by every caller; a WPF element can have only one parent,
        /// so it can sit in only one Grid at a time.
        /// </summary>
        private static BannerLayout _bannerLayout;

        public static BannerLayout BannerInstance()
        {
            return _bannerLayout ?? (_bannerLayout = new BannerLayout());
        }

        public static void CreateBannerView(Grid gr)
        {
            try
            {
                // Three cases: no parent means add it; a different parent means detach it first,
                // because Add throws if the element still belongs to another panel; the same Grid
                // means nothing to do.
                if (BannerInstance().Parent == null)
                {
                    gr.Children.Add(BannerInstance());
                }
                else if (BannerInstance().Parent != gr)
                {
                    (BannerInstance().Parent as Grid).Children.Remove(BannerInstance());
                    gr.Children.Add(BannerInstance());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// bStart is not read. The gift banner view model is reset first (it queues its own work
        /// onto the UI thread), then the horse-race start is queued on the UI thread as well.
        /// </summary>
        public static void DoStart(bool bStart)
        {
            try
            {
                GiftWorldBannerViewModel.Instance().DoStart();
                // MvvmLight runs the action at once when already on the UI thread and posts it
                // asynchronously otherwise, so DoStart may return before HorseRaceViewModel has
                // started.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        HorseRaceViewModel.Instance().DoStart();
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }

        //注册接口
        public static Dictionary<long, Action<long, List<byte>>> GetRegisterList()
        {
            // Dictionary.Add throws on a repeated key; the catch would then return only the
            // entries added before the repeat.
            Dictionary<long, Action<long, List<byte>>> dic = new Dictionary<long, Action<long, List<byte>>>();
            try
            {
                dic.Add(6502, OnCallDoPush);//欢唱道具消息
                dic.Add(6291, OnCallDoPush);//推送道具喇叭消息 - 座驾等独占 
                dic.Add(6110, OnCallDoPush);//推送vip入场特效通知
                dic.Add(1001, OnCallDoPush);//贵族点亮广播 0x1001
                dic.Add(1020001, OnCallDoPush);//[{attr:50}]7天体验贵族 0x102 0001
                dic.Add(6602, OnCallDoPush);//推送宝箱结果通知
                dic.Add(6507, OnCallDoPush);//推送游戏直播立方榜一广播消息
                dic.Add(6290, OnCallDoPush);//推送普通文字飘屏
                dic.Add(1006, OnCallDoPush);//贵族升级广播
                dic.Add(6501, OnCallDoPush);//推送道具消息
            }
            catch
            {
            }
            return dic;
        }

        /// <summary>
        /// lUri selects the handler and vData is the raw packet body; each handler decodes it
        /// itself.
        /// </summary>
        public static void OnCallDoPush(long lUri, List<byte> vData)
        {
            try
            {
                // Both global flags are checked before dispatch, so packets arriving while either
                // is set are dropped, not deferred.
                if (CenterInfo.Instance().bFilterVideoEffect)
                {
                    return;
                }

                if (CenterInfo.Instance().bRoomFreezed)
                {
                    return;
                }

                // URIs 1001 and 1006 each go to two view models, 6501 only to the effect view
                // model, 6502 and 6291 to the gift banner view model, and the rest to the
                // horse-race view model; unknown URIs fall through to default and are ignored.
                switch (lUri)
                {
                    case 6502: //欢唱道具消息
                        GiftWorldBannerViewModel.Instance().OnCallItemConsumTopNotify(lUri, vData);
                        break;
                    case 6291: //推送道具喇叭消息 - 座驾等独占 
                        GiftWorldBannerViewModel.Instance().OnCallItemBannerNotice(lUri, vData);
                        break;
                    case 6110: //推送vip入场特效通知
                        HorseRaceViewModel.Instance().OnCallVipEnterBanner(lUri, vData);
                        break;
                    case 1001: //贵族升级广播 - 点亮广播 
                        HorseRaceViewModel.Instance().OnCallNewNobleNotice(lUri, vData);
                        // Receives the same byte list that the horse-race handler just received.
                        EffectViewModel.Instance().OnCallNewNobleNotice(lUri, vData);
                        break;
                    case 1020001: //7天体验贵族 0x102 0001
                        HorseRaceViewModel.Instance().OnCallGuardianPresenterInfoNotice(lUri, vData);
                        break;
                    case 6602: //推送宝箱结果通知
                        HorseRaceViewModel.Instance().OnCallTreasureResultBroadcast(lUri, vData);
                        break;
                    case 6507: //游戏广播
                        HorseRaceViewModel.Instance().OnCallItemGameTopNotify(lUri, vData);
                        break;
                    case 6290: //推送普通文字飘屏
                        HorseRaceViewModel.Instance().OnCallNewsTickerNotice(lUri, vData);
                        break;
                    case 1006: //贵族升级广播
                        HorseRaceViewModel.Instance().OnCallNewNobleLevelNotice(lUri, vData);
                        EffectViewModel.Instance().OnCallNewNobleLevelNotice(lUri, vData);
                        break;
                    case 6501: //推送道具消息
                        EffectViewModel.Instance().OnCallItemConsumSubNotify(lUri, vData);
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }
        }
    }

    public class GiftWorldBannerNotice
    {
    }
}
