/*
 * A user control whose bindings resolve against the shared HomePageVM singleton rather than its
 * own view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BelvaTra.MsgBus;
using Zenterix.HomePageEx2.ViewModel;
using BelvaTra.Config;
using System.Security.Cryptography;

namespace Zenterix.HomePageEx2.View.WebSite
{
    /// <summary>
    /// WebSiteCtrl.xaml 的交互逻辑
    /// </summary>
    public partial class WebSiteCtrl : UserControl
    {
        public WebSiteCtrl()
        {
            InitializeComponent();
            // Each instance binds to that same singleton, so they all reflect one shared state.
            this.DataContext = HomePageVM.Instance;
        }

    }
}
