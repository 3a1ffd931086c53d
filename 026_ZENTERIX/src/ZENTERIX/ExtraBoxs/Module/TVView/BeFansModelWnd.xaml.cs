/*
 * Code-behind for a draggable popup bound to the object that TVViewModel.Instance() returns. Its
 * main button sets the view model's gift type from the first pack in the current panel settings
 * and then executes the view model's gift-send command. Close brings the main window forward, and
 * a help button opens a fixed web page. Every handler swallows exceptions.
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
    /// BeFansModelWnd.xaml 的交互逻辑
    /// </summary>
    public partial class BeFansModelWnd : Window
    {
        public BeFansModelWnd()
        {
            InitializeComponent();
            vm = TVViewModel.Instance();
            DataContext = vm;           
  
        }
                
        /// <summary>
        /// Set once in the constructor to the same object used as the DataContext. Button_Click
        /// reads and writes it.
        /// </summary>
        ViewModel.TVViewModel vm;


        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The popup closes before the main window is activated, so the main window ends up
                // in front.
                this.Close();

                //隐藏或显示最小化后从任务栏显示主界面
                Application.Current.MainWindow.Activate();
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
                // DragMove throws unless the left button is down, and this check guards it.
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

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only vPack[0] is used, so its iTVColor decides the gift type. If vPack is empty
                // or any link in the chain is null, the exception is swallowed and nothing is
                // sent.
                vm.GiftTypeIndex = vm.CurTVPanelInfo.tInfo.tSettingInfo.vPack[0].iTVColor;
                // GiftTypeIndex is set first so the command sees the new value. The ?. skips
                // sending when no command is set.
                vm.GiftSendCmd?.Execute(null);                                
            }
            catch
            {
            }
        }

        private void OnHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                String url = @"https://help.streamhost.example/product/433";
                // UseShellExecute = true makes the shell open the address with its default handler
                // instead of treating it as a program.
                Process.Start(new ProcessStartInfo
                {
                    FileName = url,
                    UseShellExecute = true
                });
            }
            catch
            { 
            }
        }
    }
}
