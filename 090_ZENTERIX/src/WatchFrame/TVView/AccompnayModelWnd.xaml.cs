/*
 * Code-behind for a dialog bound to the shared TVViewModel instance. The close button and the
 * order action both close the window and bring the main window forward; the order action first
 * posts a report event and a toShowGuruInfoWindow message on the message bus. A separate handler
 * opens a fixed web address with the system's default handler, and pressing the left button
 * anywhere on the window lets the user drag it.
 */
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdReport;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CMD.CmdJiaoYouOrder;
using Zenterix.WatchFrame.TVView.ViewModel;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.WatchFrame.TVView
{
    /// <summary>
    /// AccompnayModelWnd.xaml 的交互逻辑
    /// </summary>
    public partial class AccompnayModelWnd : Window
    {
        TVViewModel vm;
        public AccompnayModelWnd()
        {
            InitializeComponent();
            // Uses the singleton view model, so the bindings here see the same state as
            // BarrageModelWnd and BeanNotEnough, which also bind to Instance().
            vm = TVViewModel.Instance();
            DataContext = vm;
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
                Application.Current.MainWindow.Activate();
            }
            catch (Exception ex)
            {
                Zenterix.Utility.DebugInfo.DebugView.WriteLine(ex.Message);
            }
        }
        private void GoTVPlayInfo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string url = "https://blog.product.example/product/131";
                if (url != "")
                {

                    // Passes the address to ProcessStartInfo so the operating system opens it with
                    // the default handler for that kind of link.
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(url);
                    System.Diagnostics.Process.Start(startInfo);
                }
            }
            catch (Exception ex)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove works only while the left button is down, so the state is checked
                // before calling it.
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Posts the click report before the request for the other window, then closes this one and
        /// activates the main window.
        /// </summary>
        private void toOrderClicked(object sender, RoutedEventArgs e)
        {
            Impl.PostMessage(new ReportEvent() { sEventKey = "usr/click/shangdianshi-makeorder/peiwanroom" });
            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new toShowGuruInfoWindow());
            Close();
            Application.Current.MainWindow.Activate();
        }
    }
}
