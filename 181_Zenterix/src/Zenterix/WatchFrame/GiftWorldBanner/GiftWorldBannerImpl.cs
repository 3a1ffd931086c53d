/*
 * Routes pushed server messages to the banner, effect and horse-race view models, and hosts one
 * shared banner control. GetRegisterList gives the caller a table that maps ten message uris to
 * OnCallDoPush. OnCallDoPush drops every push while effects are filtered or the room is frozen;
 * otherwise it forwards the raw bytes to the matching view model singleton. CreateBannerView moves
 * the single BannerLayout into whichever Grid asks for it, and DoStart resets and starts the gift
 * banner and horse-race view models.
 */
using System;
using System.Collections.Generic;
using Zenterix.WatchFrame.GiftWorldBanner.ViewModel;
using GalaSoft.MvvmLight.Threading;
using Zenterix.WatchFrame.GiftWorldBanner.HorseRaceLamp;
using Zenterix.WatchFrame.GiftWorldBanner.Effect;
using Zenterix.Utility.DebugInfo;
using System.Windows.Controls;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.WatchFrame.GiftWorldBanner
{
    public class GiftWorldBannerImpl
    {
        private const long kUriItemConsumTopNotice = 6502;
        private const long kUriItemBannerNotice = 6291;
        private const long kUriVipEnterBanner = 6110;
        private const long kUriNewNobleNotice = 1001;
        private const long kUriGuardianPresenterInfo = 1020001;
        private const long kUriTreasureResult = 6602;
        private const long kUriItemGameTopNotice = 6507;
        private const long kUriNewsTicker = 6290;
        private const long kUriNewNobleLevelNotice = 1006;
        private const long kUriWorldBannerNotice = 6501;

        /// <summary>
        /// Lazily created single instance shared by CreateView and CreateBannerView, so every
        /// caller gets the same control.
        /// </summary>
        static private BannerLayout _bannerLayout = null;

        /// <summary>
        /// Creates the layout on the first call and returns that same object on every later call.
        /// </summary>
        public static BannerLayout BannerInstance()
        {
            if (_bannerLayout == null)
            {
                _bannerLayout = new BannerLayout();
            }

            return _bannerLayout;
        }

        // The watch frame (178) loads this pane by reflection and calls CreateView().
        public static BannerLayout CreateView()
        {
            return BannerInstance();
        }

        public static void CreateBannerView(Grid gr)
        {
            try
            {
                // A WPF element can have only one parent, so the shared control is added directly
                // only when it has no parent. If it sits in another Grid, it is removed from there
                // first, because adding it while it is still parented would throw. A call that
                // passes its current parent does nothing.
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
        /// Starts the gift banner view model, which clears its queue and requests banner resources
        /// on the UI thread, then starts the horse-race view model through the UI dispatcher.
        /// </summary>
        public static void DoStart(bool bStart)
        {
            try
            {
                GiftWorldBannerViewModel.Instance().DoStart();

                DispatcherHelper.CheckBeginInvokeOnUI(delegate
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

        /// <summary>
        /// Every listed uri maps to the same OnCallDoPush, which branches on the uri it receives.
        /// Dictionary.Add throws on a repeated key, so the constants must stay distinct; such an
        /// exception would be swallowed and a partial table returned.
        /// </summary>
        public static Dictionary<long, Action<long, List<byte>>> GetRegisterList()
        {
            var vRegisterList = new Dictionary<long, Action<long, List<byte>>>();
            try
            {

                vRegisterList.Add(kUriItemConsumTopNotice, OnCallDoPush);
                vRegisterList.Add(kUriItemBannerNotice, OnCallDoPush);

                vRegisterList.Add(kUriVipEnterBanner, OnCallDoPush);
                vRegisterList.Add(kUriNewNobleNotice, OnCallDoPush);

                vRegisterList.Add(kUriGuardianPresenterInfo, OnCallDoPush);
                vRegisterList.Add(kUriTreasureResult, OnCallDoPush);

                vRegisterList.Add(kUriItemGameTopNotice, OnCallDoPush);
                vRegisterList.Add(kUriNewsTicker, OnCallDoPush);

                vRegisterList.Add(kUriNewNobleLevelNotice, OnCallDoPush);
                vRegisterList.Add(kUriWorldBannerNotice, OnCallDoPush);
            }
            catch
            {

            }

            return vRegisterList;
        }

        /// <summary>
        /// Both CenterInfo flags discard the push before any decoding. New-noble and noble-level
        /// notices go to both the effect and horse-race view models. Item-consume-top and
        /// item-banner notices feed the gift banner queue, and the world banner notice goes only to
        /// the effect view model. The remaining registered uris go to the horse-race view model,
        /// any other uri is ignored, and handler exceptions are swallowed.
        /// </summary>
        static public void OnCallDoPush(long lUri, List<byte> vData)
        {
            try
            {
                if (Zenterix.MsgBus.CenterInfo.Instance.bFilterVideoEffect)
                {
                    return;
                }
                if (Zenterix.MsgBus.CenterInfo.Instance.bRoomFreezed)
                {
                    return;
                }
                if (kUriNewNobleNotice == lUri)
                {
                    EffectViewModel.Instance().OnCallNewNobleNotice(lUri, vData);
                    HorseRaceViewModel.Instance().OnCallNewNobleNotice(lUri, vData);
                }
                else if (kUriVipEnterBanner == lUri)
                {
                    HorseRaceViewModel.Instance().OnCallVipEnterBanner(lUri, vData);
                }
                else if (kUriItemConsumTopNotice == lUri)
                {
                    GiftWorldBannerViewModel.Instance().OnCallItemConsumTopNotify(lUri, vData);
                }
                else if (kUriWorldBannerNotice == lUri)
                {
                    EffectViewModel.Instance().OnCallItemConsumSubNotify(lUri, vData);
                }
                else if (kUriItemBannerNotice == lUri)
                {
                    GiftWorldBannerViewModel.Instance().OnCallItemBannerNotice(lUri, vData);
                }
                else if (kUriNewNobleLevelNotice == lUri)
                {
                    EffectViewModel.Instance().OnCallNewNobleLevelNotice(lUri, vData);
                    HorseRaceViewModel.Instance().OnCallNewNobleLevelNotice(lUri, vData);
                }
                else if (kUriGuardianPresenterInfo == lUri)
                {
                    HorseRaceViewModel.Instance().OnCallGuardianPresenterInfoNotice(lUri, vData);
                }
                else if (kUriTreasureResult == lUri)
                {
                    HorseRaceViewModel.Instance().OnCallTreasureResultBroadcast(lUri, vData);
                }
                else if (kUriItemGameTopNotice == lUri)
                {
                    HorseRaceViewModel.Instance().OnCallItemGameTopNotify(lUri, vData);
                }
                else if (kUriNewsTicker == lUri)
                {
                    HorseRaceViewModel.Instance().OnCallNewsTickerNotice(lUri, vData);
                }
            }
            catch
            {

            }
        }
    }

    public class GiftWorldBannerNotice
    {

        public GiftWorldBannerNotice()
        {

        }
    }
}
