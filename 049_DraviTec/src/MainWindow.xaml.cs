/*
 * Main window that places a LeftTitleBar into its HeaderTitleBar panel once loaded.
 */
using System.Windows;

using System.Windows.Controls;

using BelvaTra.UILibrary.Wnd;
using DraviTec.TitleBar;
using CP.MainFrame;
using CP.MsgMgr;

using BelvaTra.Log;

using BelvaTra.Dispatcher;
using Application = System.Windows.Application;
using CP.MsgMgr.Model;
using CP.MainFrame.Module.Public.Model;

namespace DraviTec
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : SWWindow
    {
        public MainWindow()
        {
            InitializeComponent();
            Loaded += MainWindow_Loaded;
        }

        /// <summary>
        /// Adding the bar on Loaded lets the bar find this window through Window.GetWindow in its
        /// own Loaded handler.
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            LeftTitleBar titleBar = new LeftTitleBar();
            HeaderTitleBar.Children.Add(titleBar);
        }
    }
}
