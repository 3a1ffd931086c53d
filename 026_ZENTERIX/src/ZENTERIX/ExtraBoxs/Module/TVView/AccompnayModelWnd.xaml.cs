/*
 * Code-behind for a borderless popup that can be dragged and is bound to the object that
 * TVViewModel.Instance() returns. The close and order buttons both close the popup and bring the
 * application's main window forward. The order button first reports a click event. A help link
 * opens a fixed web address in the system's default handler, and any failure there is swallowed.
 */
using BelvaTra;
using VelreNex.WelriVo;
using Zenterix.ExtraBoxs.Module.TVView.Model;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;             
using BelvaTra.Report;           

namespace Zenterix.ExtraBoxs.Module.TVView
{
    /// <summary>
    /// AccompnayModelWnd.xaml 的交互逻辑
    /// </summary>
    public partial class AccompnayModelWnd : Window
    {
        public AccompnayModelWnd()
        {
            InitializeComponent();
            vm = TVViewModel.Instance();
            DataContext = vm;           
        }

        /// <summary>
        /// Set once in the constructor to the same object used as the DataContext.
        /// </summary>
        ViewModel.TVViewModel vm;

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Close runs before Activate so that the main window, not this popup, ends up in
                // front. Any exception from either call is swallowed.
                this.Close();

                //隐藏或显示最小化后从任务栏显示主界面
                Application.Current.MainWindow.Activate();
            }
            catch (Exception ex)
            {
                return;
            }
        }

        private void GoTVPlayInfo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                String url = @"https://help.streamhost.example/product/433";

                // The address is a non-empty constant, so this check always passes.
                if (url.Length > 0)
                {
                    // UseShellExecute = true lets the shell open the address with its default
                    // handler. Without it, Process.Start would try to run the text as an
                    // executable.
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = url,
                        UseShellExecute = true
                    });
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, so this check guards it and lets
                // the window be dragged from any point not handled by a child control.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }
          
        private void toOrderClicked(object sender, RoutedEventArgs e)
        {
            // The event is reported before the window closes. This handler has no try block, so an
            // exception here would leave the popup open.
            WelriTo.ReportEvent("usr/click/shangdianshi-makeorder/peiwanroom", "");

            this.Close();

            //隐藏或显示最小化后从任务栏显示主界面
            if (Application.Current.MainWindow != null)
            {
                Application.Current.MainWindow.Activate();
            }
        }
    }
}
