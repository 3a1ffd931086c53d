/*
 * Code-behind for a draggable popup bound to the object that TVViewModel.Instance() returns. On
 * load it asks the view model for the meme list of the current room pid. The buy button passes
 * that pid and the view model's selected package index to ShowBuyMemeWeb, then closes the popup
 * and brings the main window forward. Every handler swallows exceptions.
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

namespace Zenterix.ExtraBoxs.Module.TVView
{
    /// <summary>
    /// MemeModelWnd.xaml 的交互逻辑
    /// </summary>
    public partial class MemeModelWnd : Window
    {
        public MemeModelWnd()
        {
            InitializeComponent();
            vm = TVViewModel.Instance();
            DataContext = vm;           
  
        }
                
        /// <summary>
        /// Set once in the constructor to the same object used as the DataContext. The load and buy
        /// handlers read the room pid and package index from it.
        /// </summary>
        ViewModel.TVViewModel vm;


        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Close runs before Activate so the main window ends up in front.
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

                if (url.Length > 0)
                {
                    // UseShellExecute = true makes the shell open the address with its default
                    // handler instead of running it as a program.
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
                // DragMove throws unless the left button is down; this check guards it.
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
        /// <summary>
        /// Returns FXService's top window if it is non-null and the call does not throw. Otherwise
        /// it falls back to the application's main window.
        /// </summary>
        public Window GetVideoPlayWindow()
        {
            try
            {
                Window fxw = BelvaTra.FXService.Instance.GetTopWnd();
                if (fxw != null)
                    return fxw;
            }
            catch (Exception ex)
            {
            }

            return Application.Current.MainWindow;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The list is requested for whatever lRoomPid holds when the window loads. A room
                // change afterwards does not reload it.
                vm.ReqMemeList(vm.lRoomPid); 
            }
            catch
            {
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Runs before Close, so if ShowBuyMemeWeb throws, the popup stays open and the
                // main window is not activated. MemePackageIdIndex is read at click time, so it
                // reflects the current selection.
                vm.ShowBuyMemeWeb(vm.lRoomPid, vm.MemePackageIdIndex);

                this.Close();

                //隐藏或显示最小化后从任务栏显示主界面
                Application.Current.MainWindow.Activate();
            }
            catch (Exception ex)
            {
                return;
            }
        }
    }
}
