/*
 * Floating tool window that ArrangeToolWin in JiaoYouView places over the video area. It binds to
 * the shared JiaoYouVM and copies the video-effect filter flag in from CenterInfo on load.
 * Becoming visible builds the banner, freeze and send-gift views and registers the matching push
 * handlers with NetServerFunc. Becoming hidden unregisters them. The world banner's own handlers
 * follow that banner's visibility in the same way.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Zenterix.JiaoYouRoom.ViewModel;

namespace Zenterix.JiaoYouRoom
{
    /// <summary>
    /// ToolWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ToolWindow
    {
        public ToolWindow()
        {
            InitializeComponent();
            this.DataContext = JiaoYouVM.Instance();
            this.IsVisibleChanged += ToolWindow_IsVisibleChanged;
            this.Loaded += OnLoaded;
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                JiaoYouVM.Instance().bFilterVideoEffect = global::MsgBus.CenterInfo.Instance().bFilterVideoEffect;
            }
            catch
            {

            }
        }

        private void ToolWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Matching the lower-cased text of NewValue to "true" has the same effect as the
                // bool.Parse checks used elsewhere.
                if (e.NewValue.ToString().ToLower() == "true")
                {
                    WatchFrame.GiftWorldBanner.GiftWorldBannerImpl.CreateBannerView(GiftWorldLayout);
                    LiveInfoContainer.LiveInfoImpl.CreatePresenterFreezeView(FreezeLayout);
                    LiveInfoContainer.LiveInfoImpl.CreateSendGiftLayoutView(SendGiftAnimLayout);
                    NetServerFunc.Instance().RegisterByUri(LiveInfoContainer.LiveInfoImpl.GetRegisterLMCRList());
                }
                else
                {
                    // The views stay in place while hidden. Only their push subscriptions are
                    // dropped, and they are added again on the next show.
                    NetServerFunc.Instance().UnRegisterByUri(LiveInfoContainer.LiveInfoImpl.GetRegisterLMCRList());
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 世界礼物横幅播放进入
        /// </summary>
        private void OnWorldVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                var isVisible = bool.Parse(e.NewValue.ToString());
                if (isVisible)
                {
                    NetServerFunc.Instance().RegisterByUri(WatchFrame.GiftWorldBanner.GiftWorldBannerImpl.GetRegisterList());
                }
                else
                {
                    NetServerFunc.Instance().UnRegisterByUri(WatchFrame.GiftWorldBanner.GiftWorldBannerImpl.GetRegisterList());
                }
            }
            catch (Exception)
            {
            }
        }

        private void JYTitleLayout_OnMouseEnter(object sender, MouseEventArgs e)
        {
            // The title bar is visible only while the mouse is over it.
            JYTitleLayout.Visibility = Visibility.Visible;
        }

        private void JYTitleLayout_OnMouseLeave(object sender, MouseEventArgs e)
        {
            JYTitleLayout.Visibility = Visibility.Collapsed;
        }
    }
}
