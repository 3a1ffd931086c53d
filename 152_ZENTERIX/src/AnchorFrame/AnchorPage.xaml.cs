/*
 * Code-behind for the anchor page. The constructor binds the page to the shared anchor view model.
 * Loading sets the shared anchor-work flag, creates the interactive view, the PropImpl and ranking
 * instances and the super-gift effect view, and installs the network push hook; unloading clears
 * the flag. The expand and shrink buttons toggle chat visibility on the view model, and when the
 * chat view turns visible the room rank view is built into its layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MsgBus;

using Zenterix.WatchFrame.InteractiveView;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using System.Collections.Concurrent;
using Zenterix.AnchorFrame.ViewModel;
using Zenterix.WatchFrame.RankingView;
using Zenterix.RoomRankView;
using Zenterix.WatchFrame.PropertyView;

using Zenterix.MessageBus.CmdNet;


namespace Zenterix.AnchorFrame
{
    /// <summary>
    /// AnchorPage.xaml 的交互逻辑
    /// </summary>
    public partial class AnchorPage : System.Windows.Controls.UserControl
    {
        public AnchorPage()
        {
            InitializeComponent();

            UseLayoutRounding = true;

            // Every page instance shares the one view-model instance, so bindings on several pages
            // see the same state.
            this.DataContext = AnchorViewModel.Instance();

            this.Loaded += OnLoaded;

            this.Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                CenterInfo.Instance().bAnchorWork = false;
            }
            catch
            {

            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                CenterInfo.Instance().bAnchorWork = true;

                // All steps sit in one try block, so if any step throws, the later ones are
                // skipped without notice, including the push dispatch setup.
                Zenterix.WatchFrame.InteractiveView.Impl.CreateView(interView);

                NetServerFunc.Instance().InitPush();

                PropImpl.PropInstance();

                Zenterix.WatchFrame.RankingView.RankingViewImpl.CreateInstance();

                Zenterix.WatchFrame.InteractiveView.Impl.CreateSuperEffectView(gdSuperBigGiftEffect);
            }
            catch
            {
            }
        }
       
        private void OnClickedExpand(object sender, RoutedEventArgs e)
        {
            try
            {
                AnchorViewModel.Instance().bChatVisible = true;
            }
            catch { }
        }

        private void OnClickedShrink(object sender, RoutedEventArgs e)
        {
            try
            {
                AnchorViewModel.Instance().bChatVisible = false;
            }
            catch { }
        }

        /// <summary>
        /// 加载推荐榜
        /// </summary>
        private void OnChatViewVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue arrives as an object and is turned into text and parsed. Only changes
                // to true build the rank view, and a non-boolean value throws and is swallowed.
                if (Boolean.Parse(e.NewValue.ToString()))
                {
                    Zenterix.RoomRankView.RoomRankImpl.CreateRankView(rankLayout);
                }
            }
            catch
            {

            }
        }

    }
}
