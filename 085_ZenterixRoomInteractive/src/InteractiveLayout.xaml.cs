/*
 * Hosts the live-room interactive panel. The view binds to the InteractiveVM singleton. On
 * entering or leaving a room it mounts the rank and announcement views and posts one message
 * object per room area. It also toggles the expand state with a report event. Two callbacks
 * registered in the constructor show the bind-mobile tips and convert a mini-program's fractional
 * layout into screen coordinates. Every handler swallows its exceptions, so a failure partway
 * through silently leaves the remaining steps undone.
 */
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.UILibrary;
using BelvaTra.UILibrary.Helper;
using Zenterix.RoomInteractive.Emoji;
using Zenterix.RoomInteractive.FansBadge;
using Zenterix.RoomInteractive.LiveAnnounce;
using Zenterix.RoomInteractive.Module.Speak;
using Zenterix.RoomInteractive.Module.ToolBar;
using Zenterix.RoomInteractive.Rank;
using Zenterix.RoomInteractive.Speak;
using Zenterix.RoomInteractive.ViewModel;
using System.Windows;
using System.Windows.Controls;
using Zenterix.MsgBus;
using Zenterix.RoomInteractive.UPInter;

namespace Zenterix.RoomInteractive
{
    /// <summary>
    /// InteractiveLayout.xaml 的交互逻辑
    /// </summary>
    public partial class InteractiveLayout : UserControl
    {
        /// <summary>
        /// Created during type initialisation, so the constructor's callback registrations run as
        /// soon as the class is first used. Any further instance, such as one built from XAML,
        /// registers again.
        /// </summary>
        private static InteractiveLayout _view = new InteractiveLayout();
        public static InteractiveLayout ViewInstance => _view;
        private BindMobileTips bindMobileTips;
        public int i = 0;
        public InteractiveLayout()
        {
            InitializeComponent();            
            
            // Every instance shares the one InteractiveVM, so expand and filter state is global.
            // The tips callback set below is assigned, not added, so the most recently constructed
            // layout is the one that shows the tips.
            this.DataContext = InteractiveVM.Instance;
            //注册回调 绑定手机号tips显示控制
            SpeakViewModel.Instance.ActShowBindMobileTips = DoShowBindMobileTips;
            Loaded += OnLoaded;

            //设置小程序窗口大小
            CenterInfo.Instance.MiniProgramState.actGetInteractiveLayout += (uuid, x, y, height, width, visible) =>
            {
                // Runs through DispatcherHelper.InvokeOnUIAsync because ActualHeight and
                // PointToScreen read WPF visuals, which must be accessed on the thread that owns
                // them.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        var modelheight = this.interactiveBorder.ActualHeight;
                        var modelwidth = this.interactiveBorder.ActualWidth;
                        // PointToScreen throws InvalidOperationException when the border is not
                        // connected to a presentation source, for example before it is shown. The
                        // catch then only logs, and no layout is sent.
                        var modelPoint = this.interactiveBorder.PointToScreen(new Point(0, 0));

                        var modelx = modelPoint.X;
                        var modely = modelPoint.Y;

                        // x, y, width and height arrive as fractions of the border. With a 300x600
                        // border at screen (100, 50) and x=0.1, y=0.5, width=0.8, height=0.25, the
                        // window goes to (130, 350) with size 240x150.
                        var windowwidth = modelwidth * width;
                        var windowheight = modelheight * height;

                        var windowx = modelx + modelwidth * x;
                        var windowy = modely + modelheight * y;
                        // Arguments keep the callback's order, height before width. When
                        // actSetLayout is null nothing is sent.
                        Zenterix.MsgBus.CenterInfo.Instance.MiniProgramState.actSetLayout?.Invoke(uuid, windowx, windowy, windowheight, windowwidth, visible);
                    }
                    catch
                    {
                        Logging.Impl.Info("设置小程序窗口布局失败");
                    }
                });
            };
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Logging.Impl.Info("Enter");
            // Each chat view is initialised once the XAML elements exist, each with the number
            // that matches its name.
            MiniProgramChatViewL200.InitalizeLayoutView(200);
            MiniProgramChatViewL300.InitalizeLayoutView(300);
            MiniProgramChatViewL400.InitalizeLayoutView(400);            
        }
        //绑定手机号tips显示控制
        private void DoShowBindMobileTips()
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                try
                {
                    // Created on the first request and added to bindMobileLayout only once. Later
                    // requests just set the existing tips visible again, so no duplicate is added.
                    if (bindMobileTips == null)
                    {
                        bindMobileTips = new BindMobileTips();
                        this.bindMobileLayout.Children.Add(bindMobileTips);
                    }
                    else
                    {
                        this.bindMobileTips.Visibility = Visibility.Visible;
                    }
                }
                catch
                { }
            });

        }
        private void OnClickExpand(object sender, RoutedEventArgs e)
        {
            // Reports the action about to happen: while expanded, a click means collapse, so the
            // close event is sent. Report failures are swallowed so the toggle below still runs.
            if (InteractiveVM.Instance.bLayoutExpand)
            {
                try
                {
                   BelvaTra.Report.ReportProxy.WelritoEvent("Click/LeftColumn/ClosePubScre", "点击/直播间/收起公屏按钮");
                }
                catch
                { }
            }
            else
            {
                try
                {
                    BelvaTra.Report.ReportProxy.WelritoEvent("Click/LeftColumn/OpenPubScre", "点击/直播间/展开公屏按钮");
                }
                catch
                { }
            }
            InteractiveVM.Instance.bLayoutExpand = !InteractiveVM.Instance.bLayoutExpand;
        }

        /// <summary>
        /// bEnter is true on entering and false on leaving. obj is forwarded untouched in every
        /// posted message, and bAnchor reaches only the rank message. All steps share one try, so
        /// an exception from activityCtrl.EnterRoom or a view mount stops every later message from
        /// being posted.
        /// </summary>
        public void EnterRoom(object obj, bool bEnter,bool bAnchor)
        {
            try
            {
                //互动活动区
                this.activityCtrl.EnterRoom(bEnter);

                //挂件区
                if (bEnter)
                {
                    //贡献榜区进入房间显示
                    ViewMgr.GoInstanceView(this.rankLayout, RankView.ViewInstance);
                    //公告容器区进入房间显示
                    ViewMgr.GoInstanceView(this.announceContainer, LiveAnnounceViewModel.LiveAnnouseInstance());
                }
                //聊天区
                Zenterix.RoomInteractive.ViewModel.InteractiveVM.Instance.bRecvChatNotice = bEnter;
                Zenterix.RoomInteractive.ViewModel.InteractiveVM.Instance.bRecvPropNotice = bEnter;
                Zenterix.RoomInteractive.ViewModel.InteractiveVM.Instance.bRecvVipEnterNotice = bEnter;
                // Evaluates each Instance getter only for its side effect, so any lazy creation of
                // these view models happens before the messages below are posted.
                _ = EmojiViewModel.Instance;
                _ = FansBadgeViewModel.Instance;
                _ = ToolBarViewModel.Instance;

                //贡献榜区
                InvokeRank rank = new InvokeRank();
                rank.bEnter = bEnter;
                rank.objLivingInfo = obj;
                rank.bIsAnchor = bAnchor;
                UIDispatcher.Instance.PostMessage(rank);

                //聊天区
                InvokeChat chat = new InvokeChat();
                chat.bEnter = bEnter;
                chat.objLivingInfo = obj;
                UIDispatcher.Instance.PostMessage(chat);
                //工具栏
                InvokeToolBar toolBar = new InvokeToolBar();
                toolBar.bEnter = bEnter;
                toolBar.objLivingInfo = obj;
                UIDispatcher.Instance.PostMessage(toolBar);

                //公告容器区
                InvokeAnnounce announce = new InvokeAnnounce();
                announce.bEnter = bEnter;
                announce.objLivingInfo = obj;
                UIDispatcher.Instance.PostMessage(announce);

                // 藏宝图区
                InvokeTreasureMap treasureMap = new InvokeTreasureMap();
                treasureMap.bEnter = bEnter;
                treasureMap.objLivingInfo = obj;
                UIDispatcher.Instance.PostMessage(treasureMap);

                //活动组件
                InvokeActivity activity = new InvokeActivity();
                activity.bEnter = bEnter;
                activity.objLivingInfo = obj;
                UIDispatcher.Instance.PostMessage(activity);
            }
            catch { }
        }

        private void GiftEffectLayout_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                this.BannerFlyoutCtrl.Width = this.GiftEffectLayout.ActualWidth;
                this.EffectCtrl.Width = this.GiftEffectLayout.ActualWidth;

                // Heights follow only when the layout is taller than 90, the sum of the two
                // subtracted values. At 400, both controls get 310. At 90 or less they keep their
                // previous heights.
                if (this.GiftEffectLayout.ActualHeight > 90)
                {
                    this.BannerFlyoutCtrl.Height = this.GiftEffectLayout.ActualHeight - 32 - 58;
                    this.EffectCtrl.Height = this.GiftEffectLayout.ActualHeight - 32 - 58;
                }
            }
            catch
            { }
        }
    }
}
