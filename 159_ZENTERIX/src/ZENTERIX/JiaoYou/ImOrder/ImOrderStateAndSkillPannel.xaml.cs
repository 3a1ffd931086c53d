/*
 * Code-behind for a horizontally scrolling panel bound to the shared ImOrderVm.Instance view
 * model. It hands the view model the window that hosts the panel. Left and right arrow buttons are
 * shown or hidden to match the scroll position. Button clicks and the mouse wheel move the scroll
 * position by a fixed step.
 */
using System.Windows;
using Zenterix.Jiaoyou.ImOrder.ViewModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.Jiaoyou.ImOrder
{
    /// <summary>
    /// ImOrderStateAndSkillPannel.xaml 的交互逻辑
    /// </summary>
    public partial class ImOrderStateAndSkillPannel : UserControl
    {
        public ImOrderStateAndSkillPannel()
        {
            // Set before InitializeComponent so the XAML bindings resolve against the shared view
            // model from the start.
            this.DataContext = ImOrderVm.Instance;
            // Window.GetWindow only finds a host once the control is in a window's tree, so the
            // lookup waits for Loaded.
            this.Loaded += new RoutedEventHandler((e, s)=> {
                ImOrderVm.Instance.pannelWnd = Window.GetWindow(this);
            });
            InitializeComponent();
        }

        

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (this.scrollViewer != null)
            {
                // Shows the right arrow while content lies past the right edge: with extent 1000
                // and viewport 600, offset 300 gives 400 > 300, so it is visible, and at offset
                // 400 it hides.
                if ((this.scrollViewer.ExtentWidth - this.scrollViewer.ViewportWidth > this.scrollViewer.HorizontalOffset))
                {
                    this.rightBtn.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden rather than Collapsed keeps the button's layout space, so the
                    // surrounding layout does not shift.
                    this.rightBtn.Visibility = Visibility.Hidden;
                }

                if(this.scrollViewer.HorizontalOffset > 0)
                {
                    this.leftBtn.Visibility = Visibility.Visible;
                }
                else
                {
                    this.leftBtn.Visibility = Visibility.Hidden;
                }
            }
        }

        private void rightBtnClick(object sender, RoutedEventArgs e)
        {
            if (this.scrollViewer != null)
            {
                // Jumps 326 units and then one more line step, so a click moves a bit further than
                // 326.
                this.scrollViewer.ScrollToHorizontalOffset(this.scrollViewer.HorizontalOffset + 326);
                this.scrollViewer.LineRight();
            }
        }

        private void leftBtnClick(object sender, RoutedEventArgs e)
        {
            if (this.scrollViewer != null)
            {
                this.scrollViewer.ScrollToHorizontalOffset(this.scrollViewer.HorizontalOffset - 326);
                this.scrollViewer.LineLeft();
            }
        }

        private void onMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            if (this.scrollViewer != null)
            {
                // A positive delta, meaning the wheel turns away from the user, scrolls left, and
                // any other delta scrolls right.
                if (e.Delta > 0)
                {
                    this.scrollViewer.ScrollToHorizontalOffset(this.scrollViewer.HorizontalOffset - 326);
                    this.scrollViewer.LineLeft();
                }
                else
                {
                    this.scrollViewer.ScrollToHorizontalOffset(this.scrollViewer.HorizontalOffset + 326);
                    this.scrollViewer.LineRight();
                }
            }
        }
    }
}
