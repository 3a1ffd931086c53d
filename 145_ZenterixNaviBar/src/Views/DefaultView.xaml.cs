/*
 * Recommended-tab page of the navigation bar, bound to the same NaviVM singleton as NaviLayout.
 * Its click handlers take the target from the clicked element's Tag and hand navigation to
 * DispatcherProxy. The targets are a game's lives list, all lives, the class page and the match
 * page.
 */
namespace Zenterix.NaviBar.Views
{
    using BelvaTra.Report;
    using Zenterix.MsgBus;
    using Zenterix.NaviBar.LocalProtocal;
    using Zenterix.NaviBar.ViewModel;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="依赖于generated code")]
    public partial class DefaultView : UserControl
    {
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public DefaultView()
        {
            this.InitializeComponent();
            this.DataContext = NaviVM.VM;
        }

        private void OnLivesClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var element = sender as FrameworkElement;
                if (element != null)
                {
                    // Only a GameItem Tag leads to navigation. Any other Tag, or a sender that is
                    // not a FrameworkElement, makes the click do nothing.
                    var oData = element.Tag as GameItem;
                    if (oData == null)
                        return;

                    //跳转分类页
                    DispatcherProxy.GoToLives(oData.iGameId, oData.sGameName);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void OnClickClass(object sender, RoutedEventArgs e)
        {
            // Passes an empty string as the class argument, unlike btnAll_Click, which passes the
            // button's Tag text.
            DispatcherProxy.GoToClass("");
        }

        private void OnClickMatch(object sender, RoutedEventArgs e)
        {
            DispatcherProxy.GoToMatch();
        }

        private void OnAllLivesClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DispatcherProxy.GoToLives(0, "全部直播");//跳转所有直播
            }
            catch (Exception ex)
            {
            }
        }

        private void btnAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var element = sender as FrameworkElement;
                if (element != null)
                {
                    // The Tag's text becomes the class argument. A null Tag throws here, and the
                    // catch leaves the click without effect.
                    DispatcherProxy.GoToClass(element.Tag.ToString());
                }
            }
            catch (Exception ex)
            {
            }
        }
    }

}
