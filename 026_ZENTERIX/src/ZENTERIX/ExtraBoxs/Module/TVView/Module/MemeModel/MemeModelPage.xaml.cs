/*
 * Meme panel bound to the TVViewModel instance. A host calls SetContainer to move the page into a
 * grid, which also requests the meme list for the current room. The help area opens a web page in
 * the default browser. The recharge button opens the purchase page for the room and selected
 * package, then closes the TV main window. The close button only closes that window.
 */
using BelvaTra.UI.Controls.Buttons;
using Zenterix.ExtraBoxs.Module.TVView.Model;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ExtraBoxs.Module.TVView.Module.MemeModel
{
    /// <summary>
    /// MemeModelPage.xaml 的交互逻辑
    /// </summary>
    public partial class MemeModelPage : UserControl
    {
        private TVViewModel vm;
        public MemeModelPage()
        {
            InitializeComponent();

            // Every handler below uses this same view model for room, package and window calls.
            vm = TVViewModel.Instance();
            DataContext = vm;
        }

        public void SetContainer(Grid gr)
        {
            try
            {
                // If the page sits in a different Grid, all of that grid's children are cleared,
                // detaching the page along with any siblings.
                if (Parent != null && Parent != gr)
                {
                    ((Parent as Grid)?.Children)?.Clear();
                }
                // The page is added only to an empty grid; a grid that already holds another child
                // is left unchanged.
                if (gr.Children.Count == 0)
                {
                    gr.Children.Add(this);
                }
                // Runs on every call, so moving the page again requests the list again.
                vm.ReqMemeList(vm.lRoomPid);
            }
            catch
            {

            }
        }


        /// <summary>
        /// 点击帮助显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHelp_Click(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string url = "https://blog.example/product/433";

                if (url.Length > 0)
                {
                    // UseShellExecute hands the address to the shell, which opens it with the
                    // default browser instead of trying to run it as a program.
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = url,
                        UseShellExecute = true
                    });
                }
            }
            catch
            {

            }
        }


        private void Recharge_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The purchase page is opened with the room and package index before the TV window
                // closes; afterwards the application's main window is brought to the front.
                vm.ShowBuyMemeWeb(vm.lRoomPid, vm.MemePackageIdIndex);
                vm.CloseTVMainWnd();
                Application.Current.MainWindow.Activate();
            }
            catch (Exception ex)
            {
                
            }
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            vm.CloseTVMainWnd();
        }
    }
}
