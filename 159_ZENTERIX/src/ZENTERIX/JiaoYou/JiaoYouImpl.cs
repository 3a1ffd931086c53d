/*
 * Lazy caches for the module's views and for the module object itself. Each Create method builds
 * its control on the first call and returns that same instance afterwards. Callers therefore share
 * one element, which WPF lets have only one parent at a time.
 */
using System.Windows;
using System.Windows.Controls;
using Zenterix.JiaoYou;
using Zenterix.MessageBus.Login;
using NetImpl = Zenterix.MessageBus.NetImpl;

namespace Zenterix.JiaoYou
{
    public class JiaoYouImpl
    {
        private static JiaoYouImpl _impl;
        public static JiaoYouImpl CreateInstance()
        {
            return _impl??(_impl=new JiaoYouImpl());
        }
        private static JiaoYouRootLayout _jiaoYouView;
        private static HomeRootLayout _homeView;
        private static AnchorToolLayout _anchorToolView;

        public static FrameworkElement CreateView()
        {
            return _jiaoYouView ?? (_jiaoYouView = new JiaoYouRootLayout());
        } 
        public static FrameworkElement CreateHomeView()
        {
            return _homeView ?? (_homeView = new HomeRootLayout());
        }

        public static  AnchorToolLayout  CreateAnchorView()
        {
            return _anchorToolView ?? (_anchorToolView = new AnchorToolLayout());
        }
    }
}
