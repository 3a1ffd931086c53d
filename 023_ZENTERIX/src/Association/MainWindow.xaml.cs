/*
 * Code-behind for the main window, bound to the shared AssociationViewModel.VM. It shrinks and
 * recenters the window on a set of smaller screen sizes, drags the window on left mouse down,
 * toggles minimize, and runs its own maximize that saves and restores the previous bounds. Edge
 * rectangles resize the window: Resize_Init, Resizeing_Form and Resize_End run in that order
 * during one drag and share the ResizeInProcess flag. On close it clears the view model's MainWin
 * reference and its data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using Zenterix.Association.ViewModel;
using Application = System.Windows.Application;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using G = System.Drawing;
using M = System.Windows.Media;
using WF = System.Windows.Forms;

namespace Zenterix.Association
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Max_Click divides the working-area pixel size by this; at its initial 1.0 the sizes pass
        /// through unchanged.
        /// </summary>
        public static double dDpiScale = 1.0;

        /// <summary>
        /// Tracks the manual maximize state and is mirrored into VM.bWinFullScreen on each toggle.
        /// </summary>
        bool bFullScreen = false;

        /// <summary>
        /// Bounds saved just before maximizing and restored on the next toggle; they hold
        /// meaningful values only after a first maximize.
        /// </summary>
        double dOldx;
        double dOldy;
        double dOldW;
        double dOldH;

        public MainWindow()
        {
            // Setting DataContext before InitializeComponent means bindings resolve against the
            // view model from the first load.
            DataContext = AssociationViewModel.VM;

            InitializeComponent();

            UseLayoutRounding = true;

            //调整分辨率1600*900以下分辨率，添加按钮位置顶上
            try
            {
                double width = System.Windows.SystemParameters.PrimaryScreenWidth;
                double height = System.Windows.SystemParameters.PrimaryScreenHeight;

                // Only these exact primary-screen sizes match; on 1366x768, for example, Height
                // becomes 600 and Top becomes (768 - 600) / 2 = 84.
                if ((width == 1600 && height == 900)
                    || (width == 1366 && height == 768)
                    || (width == 1536 && height == 864)
                    || (width == 1440 && height == 900)
                    || (width == 1024 && height == 768)
                    || (width == 1280 && height == 720))
                {
                    Height = 600;
                    MinHeight = 600;
                    double nTop = height - Height;
                    Top = nTop > 0 ? nTop / 2 : 0;
                    // Thickness is a struct, so the copy is changed and then assigned back;
                    // changing thick alone would leave the button's margin as it was.
                    Thickness thick = consoleLayout.NavLayout.CreateGuildButton.Margin;
                    thick.Bottom = 20;
                    consoleLayout.NavLayout.CreateGuildButton.Margin = thick;
                }
            }
            catch (Exception ex)
            {

            }

            Closed += (s, e) =>
            {
                try
                {
                    AssociationViewModel.VM.MainWin = null;
                    AssociationViewModel.VM.CleanData();
                }
                catch (Exception ex)
                {

                }
            };
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void Min_Click(object sender, RoutedEventArgs e)
        {
            if (this.WindowState != System.Windows.WindowState.Minimized)
            {
                this.WindowState = System.Windows.WindowState.Minimized;
            }
            else
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Closed, whose handler already sets MainWin to null and calls CleanData;
            // the next line sets MainWin to null again.
            this.Close();
            AssociationViewModel.VM.MainWin = null;
        }

        private void Max_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //最大化 还原
                if (bFullScreen == false)
                {
                    bFullScreen = true;
                    AssociationViewModel.VM.bWinFullScreen = true;
                    dOldx = this.Left;
                    dOldy = this.Top;


                    dOldW = this.Width;
                    dOldH = this.Height;

                    // SystemInformation.WorkingArea is in pixels, so width and height are divided
                    // by the scale; for example, 1920x1040 at scale 1.25 gives 1536x832.
                    this.Left = SystemInformation.WorkingArea.Left;
                    this.Top = SystemInformation.WorkingArea.Top;
                    this.Width = SystemInformation.WorkingArea.Width / MainWindow.dDpiScale;
                    this.Height = SystemInformation.WorkingArea.Height / MainWindow.dDpiScale;
                }
                else
                {
                    bFullScreen = false;
                    AssociationViewModel.VM.bWinFullScreen = false;
                    //恢复原始位置
                    this.Left = dOldx;
                    this.Top = dOldy;
                    this.Width = dOldW;
                    this.Height = dOldH;

                }
            }
            catch (Exception ex)
            {

            }

        }

        private void Window_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // Any left button release over the window runs HideAssoListCmd, provided the
                // DataContext is an AssociationViewModel.
                var vm = this.DataContext as AssociationViewModel;
                if (vm != null)
                {
                    vm.HideAssoListCmd.Execute(null);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void MobileMgrBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // Setting IsOpen to false and then true reopens the popup even when it was still
                // open.
                QrPopup.IsOpen = false;
                QrPopup.IsOpen = true;
            }
            catch (Exception ex)
            {
            }
        }

        private void MobileMgrBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                QrPopup.IsOpen = false;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Set by Resize_Init and cleared by Resize_End; Resizeing_Form does nothing while it is
        /// false.
        /// </summary>
        bool ResizeInProcess = false;
        private void Resize_Init(object sender, MouseButtonEventArgs e)
        {
            Rectangle senderRect = sender as Rectangle;
            if (senderRect != null)
            {
                ResizeInProcess = true;
                // Capturing the mouse keeps move events going to this rectangle even after the
                // pointer leaves it during a drag.
                senderRect.CaptureMouse();
            }
        }
        private void Resize_End(object sender, MouseButtonEventArgs e)
        {
            Rectangle senderRect = sender as Rectangle;
            if (senderRect != null)
            {
                ResizeInProcess = false;
                senderRect.ReleaseMouseCapture();
            }
        }
        private void Resizeing_Form(object sender, MouseEventArgs e)
        {
            if (ResizeInProcess)
            {
                Rectangle senderR = sender as Rectangle;
                // The target window is read from the rectangle's Tag, and the pointer positions
                // below are relative to that window.
                Window wnd = senderR.Tag as Window;
                if (senderR != null)
                {
                    var mouseX = e.GetPosition(wnd).X;
                    var mouseY = e.GetPosition(wnd).Y;
                    senderR.CaptureMouse();
                    Int32 wid = 0;
                    // The rectangle's DataContext holds WindowBorder flags as an integer; a corner
                    // rectangle carries two flags, so two of the branches below run.
                    if (Int32.TryParse((senderR.DataContext).ToString(), out wid))
                    {
                        // resize by corner
                        if ((wid & (Int32)WindowBorder.left) != 0)
                        {
                            // Left edge: the width shrinks by the pointer X after the 3 offset,
                            // and Left moves by the same amount so the right edge stays put; width
                            // 800 with pointer X 23 gives mouseX 20, width 780 and Left + 20.
                            mouseX = mouseX - 3;
                            var rightside = wnd.Width;
                            var widthtoset = rightside - mouseX ;
                            // The change is applied only when the new width is positive and larger
                            // than MinWidth; otherwise the window keeps its current size.
                            if(widthtoset>0 && widthtoset > wnd.MinWidth)
                            {
                                wnd.Width = widthtoset;
                                wnd.Left += mouseX;
                            }
                        }
                        if ((wid & (Int32)WindowBorder.top) != 0)
                        {
                            // The top edge works like the left edge, using Height and Top.
                            mouseY = mouseY - 3;
                            var bottomside = wnd.Height;
                            var heighttoset = bottomside - mouseY ;
                            if (heighttoset > 0 && heighttoset > wnd.MinHeight)
                            {
                                wnd.Height = heighttoset;
                                wnd.Top += mouseY;
                            }
                        }
                        if ((wid & (Int32)WindowBorder.right) != 0)
                        {
                            // Right edge: the new width is the pointer X plus 3, so pointer X 797
                            // gives width 800.
                            mouseX = mouseX + 3;
                            var widthtoset = mouseX ;
                            if (widthtoset > 0 && widthtoset > wnd.MinWidth)
                            {
                                wnd.Width = widthtoset;
                            }
                        }
                        if ((wid & (Int32)WindowBorder.bottom) != 0)
                        {
                            // The bottom edge works like the right edge: pointer Y plus 3 becomes
                            // the new Height.
                            mouseY = mouseY + 3;
                            var heighttoset = mouseY ;
                            if (heighttoset > 0 && heighttoset > wnd.MinHeight)
                            {
                                wnd.Height = heighttoset;
                            }
                        }

                    }
                }
            }
        }
    }
}
