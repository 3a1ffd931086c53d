/*
 * Shows a window next to a given horizontal span. Over 500 ms it slides the window sideways and
 * fades it in from 0.1 to full opacity, both in one storyboard. StartMovie picks the left or right
 * side depending on whether the window would fit to the right.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Zenterix.Login.Views
{
    /// <summary>
    /// QRLoginAnimaWnd.xaml 的交互逻辑
    /// </summary>
    public partial class QRLoginAnimaWnd : Window
    {
        public QRLoginAnimaWnd()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// left and width are the horizontal position and width of the area this window appears
        /// beside.
        /// </summary>
        public void StartMovie(double left, double width)
        {
            try
            {
                // 移动动画
                DoubleAnimation da = new DoubleAnimation();

                // 在屏幕右边时,出现在左侧
                if (left % SystemParameters.PrimaryScreenWidth + width + 20 + this.Width > SystemParameters.PrimaryScreenWidth)
                {
                    da.From = left - 240;
                    da.To = left - this.Width - 20;
                }
                else
                {
                    da.From = left + width - 20 - 20;
                    da.To = left + width + 20;
                }
                da.Duration = new Duration(TimeSpan.FromMilliseconds(500));

                Storyboard.SetTarget(da, this);
                Storyboard.SetTargetProperty(da, new PropertyPath(Window.LeftProperty));

                // 透明渐变动画
                DoubleAnimation translucencyAni = new DoubleAnimation();
                translucencyAni.From = 0.1;
                translucencyAni.To = 1;
                translucencyAni.Duration = new Duration(TimeSpan.FromMilliseconds(500));


                Storyboard.SetTarget(translucencyAni, this);
                Storyboard.SetTargetProperty(translucencyAni, new PropertyPath(Window.OpacityProperty));

                Storyboard st = new Storyboard();
                st.Children.Add(da);
                st.Children.Add(translucencyAni);

                // The storyboard starts before Show, so the window first appears at low opacity
                // rather than flashing in fully opaque.
                this.BeginStoryboard(st);
                this.Show();
            }
            catch (Exception)
            { }
        }
    }
}
