/*
 * Hosts the home page's big live card area and its opening-screen ad, with all state held in the
 * shared HomePageVM singleton. Showing the control starts the opening ad and loads the player, and
 * hiding it stops ad playback. Hovering a thumbnail starts a short one-shot timer; if the pointer
 * is still on the same card when it fires, that card's stream is played. Clicks either enter a
 * live room or post a URL action on the message bus, and each is then reported as an analytics
 * event.
 */
using System;
using System.Collections.Generic;
using BelvaTra.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Zenterix.HomePageEx2.Model;
using Zenterix.HomePageEx2.UI;
using Zenterix.HomePageEx2.ViewModel;
using BelvaTra;
using BelvaTra.UI.Controls.Buttons;
using Application = System.Windows.Application;
using Image = System.Windows.Controls.Image;
using UserControl = System.Windows.Controls.UserControl;
using MsgService = BelvaTra.MsgBus.MsgService;
using BelvaTra.MsgBus;
using VelreNex.SolvoVo;
using ZENTERIX;
using Wup;
using System.Runtime.CompilerServices;
using System.Timers;
using BelvaTra.Report;
using Control = System.Windows.Controls.Control;
using Point = System.Windows.Point;

namespace Zenterix.HomePageEx2.View.BigCard
{
    /// <summary>
    /// BigCardLayout.xaml 的交互逻辑
    /// </summary> 

    public partial class BigCardLayout : UserControl
    {
        /// <summary>
        /// One-shot 100 ms delay timer, created lazily on the first hover and reused after that.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// Card under the pointer, set on mouse enter and cleared on leave. _lpid holds the same
        /// card's presenter id, or 0 when nothing is hovered.
        /// </summary>
        private Model.CardInfo _curSelectBigCard;
        private long _lpid;
        public BigCardLayout()
        {
            InitializeComponent();

            // The ViewModel is a shared singleton, so bindings here see the same state that other
            // home page views change.
            DataContext = HomePageVM.Instance;

            Loaded += BigCardLayout_Loaded;
            IsVisibleChanged += BigCardLayout_IsVisibleChanged;
            // Hands the ad host grid, the player grid and the first-frame cover image to the
            // ViewModel, which drives the opening ad from then on.
            HomePageVM.Instance.InitAdPlayer(OpenAdGrid, OpenAdPlayGrid, OpenAdFirstFrameCover);
        }

        private void BigCardLayout_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Errors are swallowed, so a failure in ad or player setup never escapes a visibility
        /// change.
        /// </summary>
        private void BigCardLayout_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try {
                if ((bool)e.NewValue) {                    
                    HomePageVM.Instance.IsNeedPlayOpenAd(true);
                    HomePageVM.Instance.LoadPlayer(gdBigCardGrid);
                }
                else {
                    //隐藏页面时，即停止播放，同时停止倒计时
                    HomePageVM.Instance.SkipAdPlay(false, false);
                }
            }
            catch {

            }
        }

        //大卡片切换推流延时逻辑处理
        private void StartTime()
        {
            // Nothing is scheduled when no card is hovered, when the card has no presenter (id 0)
            // or when its presenter differs from the one recorded on mouse enter.
            if (_curSelectBigCard == null || _curSelectBigCard.lPresenterId == 0 || _curSelectBigCard.lPresenterId != _lpid)
                return;
 
            if (_timer == null)
            {
                _timer = new Timer(100);
                // AutoReset false makes the timer fire only once per Start.
                _timer.AutoReset = false;
                _timer.Elapsed += OnSwtichPlay;
                _timer.Enabled = false;
            }
            // Restarting on each hover debounces the switch: moving across several thumbnails
            // within 100 ms only plays the last one.
            if (_timer.Enabled)
                _timer.Stop();
            _timer.Start();
        }

        private void StopTime()
        {
            _timer?.Stop();
        }

        private void OnSwtichPlay(object sender, ElapsedEventArgs e)
        {
             // System.Timers.Timer raises Elapsed on a pool thread, so all ViewModel and UI work
             // is marshalled to the UI thread.
             BelvaTra.UI.Helper.FastInvokeOnUIAsync(() =>
            {
                try
                {
                    // The pointer may have left during the delay, and MouseLeave clears the card,
                    // so the check is repeated here.
                    if (_curSelectBigCard == null || _curSelectBigCard.lPresenterId == 0)
                        return;

                    // The stream is restarted only when nothing is playing or another presenter is
                    // on screen. Hovering the card that is already playing keeps the stream
                    // running and sends no hover report.
                    if (!HomePageVM.Instance.bPlaying || _curSelectBigCard.lPresenterId != HomePageVM.Instance.BigCardInfo.lPresenterId)
                    {
                        // 出问题了, 正在播放其他人流了, 不能逻辑通过
                        HomePageVM.Instance.CleanRetryCache();
                        HomePageVM.Instance.PlayBigCard(_curSelectBigCard, 0);

                        var evtProp = HomePageVM.Instance.GetLiveCardReportPropList(_curSelectBigCard, 0, true, true);
                        WelriTo.ReportEventWithPropParam("hover/live_card", "hover到直播卡片", evtProp, "首页", $"推荐/焦点直播卡片{_curSelectBigCard.iIndexPos}");
                    }

                    // The play index is updated in every case, including when the stream was
                    // already correct.
                    HomePageVM.Instance.iBigCardPlayIndex = _curSelectBigCard.iIndexPos;

                }
                catch (Exception exception)
                {
                    LogHelper.LogError(exception.ToString());
                }
            });
        }

        private void ThunmbPic_MouseEnter(object sender, MouseEventArgs e)
        {
            if (sender is Button bt)
            {
                _curSelectBigCard = bt.DataContext as CardInfo;
                if (_curSelectBigCard != null)
                {
                    // Publishes the hovered presenter and index to the ViewModel and records the
                    // presenter in _lpid for the guard in StartTime.
                    HomePageVM.Instance.lHoverPresenterId = _lpid = _curSelectBigCard.lPresenterId;
                    HomePageVM.Instance.iHoverBigCardIndex = _curSelectBigCard.iIndexPos;
                    StartTime();
                }
            }
        }

        private void ThunmbPic_MouseLeave(object sender, MouseEventArgs e)
        {
            _curSelectBigCard = null;
            // Resetting _lpid to 0 and stopping the timer makes sure no pending switch fires after
            // the pointer leaves. -1 marks "no hover" in the ViewModel.
            _lpid = 0;
            StopTime();
            HomePageVM.Instance.lHoverPresenterId = -1;
            HomePageVM.Instance.iHoverBigCardIndex = -1;
           
        }

        private void EnterLiveRoomButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender is Button btn)
                {
                    CardInfo info = btn.DataContext as CardInfo;
                    if (info != null)
                    {
                        HomePageVM.Instance.EnterBigCardLiveRoom(info);

                    }

                    List<Tuple<string, string>> eventProp = HomePageVM.Instance.GetLiveCardReportPropList(info, 0, true, true);

                    // The extra "area" = "1" property sets this click report apart from the hover
                    // report.
                    eventProp.Add(new Tuple<string, string>("area", "1"));

                    HomePageVM.Instance.GetPageLocation(info, out string parm, out string parm1, out string parm2);

                    WelriTo.ReportEventWithPropParam("click/live_card", "点击直播卡片", eventProp, "首页", $"推荐/焦点直播卡片/{info.iIndexPos}");

                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("exception=>" + ex.ToString());
            }
        }


        private void GoHomePageUrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With no home page URL, nothing is posted and no click is reported.
                if (string.IsNullOrEmpty(HomePageVM.Instance.sHomePageUrls)) return;

                VelreNex.SolvoVo.TelmeTo act = new VelreNex.SolvoVo.TelmeTo { sUrl = HomePageVM.Instance.sHomePageUrls, sSource = "HomePage" };

                // Navigation is done by posting a TelmeTo action with the URL and source
                // "HomePage" to the message bus. This handler does not navigate itself.
                MsgService.PostMsg(act);

                HomePageVM.Instance.ReportHomePicClickHelper(HomePageVM.Instance.sHomePageUrls);
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }

        private void GoOpenAdUrl_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(HomePageVM.Instance.sOpenScreenUrlAction)) return;

                VelreNex.SolvoVo.TelmeTo act = new VelreNex.SolvoVo.TelmeTo { sUrl = HomePageVM.Instance.sOpenScreenUrlAction, sSource = "HomePage" };

                MsgService.PostMsg(act);

                HomePageVM.Instance.ReportHomeOpenAdClickHelper();
            }
            catch (Exception exception)
            {
                LogHelper.LogError("exception=>" + exception.ToString());
            }
        }

        /// <summary>
        /// Passes true as the first argument to SkipAdPlay, while hiding the page passes false for
        /// both.
        /// </summary>
        private void CloseOpenAd_Click(object sender, RoutedEventArgs e)
        {
            //关闭开屏广告
            HomePageVM.Instance.SkipAdPlay(true, false);
        }
    }
}
