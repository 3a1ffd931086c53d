/*
 * A window bound to the FansBadgeVM singleton. Its wear button runs the view model's
 * WearNewBadgeWndCloseCmd with a null parameter, so any closing or badge change is left to that
 * command.
 */
using System.Windows;
using BelvaTra.UI.Controls.Buttons;
using System.Windows;
using System.Windows.Controls;
using Zenterix.ChatView.ViewModel;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using VelreNex.WelriVo;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Zenterix.ChatView.Module.FansBadge;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.UI;

namespace Zenterix.ChatView.Module.FansBadge
{
    /// <summary>
    /// GetNewFansBadgeWnd.xaml 的交互逻辑
    /// </summary>
    public partial class GetNewFansBadgeWnd : Window
    {


        public GetNewFansBadgeWnd()
        {
            // DataContext is assigned before InitializeComponent so the XAML bindings see the view
            // model when they are created.
            DataContext = FansBadgeVM.Instance;
            InitializeComponent();
        }

        private void wear_btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Exceptions from the command are swallowed, and the window stays as it is.
                FansBadgeVM.Instance.WearNewBadgeWndCloseCmd.Execute(null);
            }
            catch
            {
            }
        }
    }
}
