/*
 * Code-behind for a draggable window that offers a super-fans option. A left press anywhere drags
 * the window. The icon button opens a fixed web address through the shell, and the close button
 * closes the window. The open-now button asks the shared SendPropViewModel instance to show its
 * opening dialog and then closes this window. Every handler swallows exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.WatchFrame.PropertyView.ViewModel;
using Zenterix.WatchFrame.PropertyView.Ui;

namespace Zenterix.WatchFrame.PropertyView
{
    /// <summary>
    /// OpenSuperFansWnd.xaml 的交互逻辑
    /// </summary>
    public partial class OpenSuperFansWnd : Window
    {
        public OpenSuperFansWnd()
        {
            InitializeComponent();
        }

       protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
       {
           try
           {
               base.OnMouseLeftButtonDown(e);
               // DragMove throws unless the left button is down, so it is called only while the
               // press is still held.
               if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
               {
                   DragMove();
               }
           }
           catch (Exception)
           {
           }
       }

       private void IconButton_Click(object sender, RoutedEventArgs e)
       {
           try
           {
               System.Diagnostics.Process.Start("https://fans.example/web/fansteam/index.html");
           }
           catch
           {
           }
       }

       private void BtnClose_Click(object sender, RoutedEventArgs e)
       {
           try
           {
               this.Close();
           }
           catch
           {
           }
       }
       //立即开通
       private void Button_Click(object sender, RoutedEventArgs e)
       {
           try
           {
               Zenterix.WatchFrame.PropertyView.ViewModel.SendPropViewModel.Instance().ShowSuperFansOpenDlg();
               this.Close();
           }
           catch
           {
           }
       }
    }
}
